/*
 * Spends rock packs and refills them one every 15 minutes up to three, timing from a tick stamp
 * kept in GameControl and saved with it.
 */
using UnityEngine;
using System;

public class RockPackRefil : MonoBehaviour
{
    private int maxRocks = 3;
    private long timeRemainingTicks;
    private TimeSpan waitTime;
    public TimeSpan timeRemaining;

    void Awake()
    {
        waitTime = new TimeSpan(0, 15, 0);
    }

    public void UseRockPack()
    {
        if (GameControl.control.rockPack > 0)
        {
            // Using a pack restarts the countdown from now.
            GameControl.control.rockPackTimer = DateTime.Now.Ticks;
            GameControl.control.rockPack -= 1;
            GameControl.control.giftsUseRockPack += 1;
            GameControl.control.Save();
        }
    }

    void Update()
    {


        if (GameControl.control.rockPackTimer > 0)
        {


            if (DateTime.Now.Ticks >= (GameControl.control.rockPackTimer + waitTime.Ticks) && GameControl.control.rockPack < maxRocks)
            {
                // Stepping by one interval rather than jumping to now credits long gaps one pack
                // per frame: used at T with none left, 40 minutes later frames set T+15 then T+30,
                // giving 2 packs.
                GameControl.control.rockPackTimer = (GameControl.control.rockPackTimer + waitTime.Ticks);
                GameControl.control.rockPack += 1;
                GameControl.control.Save();
            }
        }
        
        timeRemainingTicks = (GameControl.control.rockPackTimer + waitTime.Ticks) - DateTime.Now.Ticks;
        timeRemaining = new TimeSpan(timeRemainingTicks);
    }

}
