/*
 * Drives the game from text through the stub engine. The top-level statements point the save
 * folder at the working directory, start the scenes, and read standard input until it ends.
 * Commands turns each line into one of four actions: a button press, a trigger entry, a wait of
 * some frames or a scene load. It then renders the live objects as text. Every command, even a
 * refused one, is followed by at least one frame, so scripts' Start and Update have run before the
 * screen is read.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The start: loads the first scene with the saved game of the folder it runs in, then takes one
// command a line and prints the screen after each.
Application.persistentDataPath = Directory.GetCurrentDirectory();
// Must come after the data path is set: GameControl's Awake runs inside this first load and reads
// playerInfo.dat from that path.
Scenes.Start();
Console.Write(Commands.Screen());
string line;
// ReadLine gives null at end of input, which ends the program; an empty line is still a command
// and reaches Do's default case.
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Commands.Run(line));
}

public static class Commands
{
    /// <summary>
    /// Frame length in seconds for every stepped frame, so one second of wait is 60 frames.
    /// </summary>
    public const float Frame = 1f / 60;

    /// <summary>Does one command, runs one frame and returns what it said and the screen.</summary>
    public static string Run(string line)
    {
        // Splits at the first space only, so a name may hold spaces: "click Main Camera" gives
        // command click and name Main Camera.
        string[] words = line.Trim().Split(' ', 2);
        string said = Do(words[0], words.Length > 1 ? words[1].Trim() : "");
        // Runs even when Do refused the command, so objects made by a load or click get Start and
        // Update before the screen is built.
        Engine.Frame(Frame);
        return (said == null ? "" : said + "\n") + Screen();
    }

    static string Do(string command, string name)
    {
        // Looked up for every command, before the switch; Find returns the first live object with
        // exactly that name, or null.
        GameObject target = GameObject.Find(name);
        switch (command)
        {
            case "click":
                Button button = target?.GetComponent<Button>();
                if (button == null)
                {
                    return "There is no button " + name;
                }
                if (!button.interactable)
                {
                    return name + " is not interactable";
                }
                // A button with no handler, such as Rank5Collected, is pressed silently.
                button.onClick?.Invoke();
                return null;
            case "enter":
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if (target == null || player == null)
                {
                    return "There is no " + name + " for a player to walk into";
                }
                // The target's components get OnTriggerEnter with the first Player-tagged object's
                // Collider, so this only works in a scene with a player, such as Level1.
                target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
                return null;
            case "wait":
                if (!float.TryParse(name, out float seconds))
                {
                    return "Wait takes a number of seconds";
                }
                // Rounds to whole frames: wait 0.1 gives 6 extra frames, wait 0 none, and a
                // negative count none; Run then adds its own frame.
                for (int frame = (int)Math.Round(seconds / Frame); frame > 0; frame--)
                {
                    Engine.Frame(Frame);
                }
                return null;
            case "load":
                // Checked here because Screen indexes Scenes.List with the loaded level.
                if (Array.IndexOf(Scenes.List, name) < 0)
                {
                    return "There is no scene " + name;
                }
                Application.LoadLevel(name);
                return null;
            default:
                return "Unknown command " + command + "; the commands are click, enter, wait and load";
        }
    }

    /// <summary>Every live object by name, in creation order, with what it shows.</summary>
    public static string Screen()
    {
        // The header is the current scene's name, taken from Scenes.List at the index the last
        // load stored.
        StringBuilder screen = new StringBuilder("== " + Scenes.List[Application.loadedLevel] + " ==\n");
        foreach (GameObject o in Engine.Objects)
        {
            screen.Append(o.name);
            Text text = o.GetComponent<Text>();
            Button button = o.GetComponent<Button>();
            Slider slider = o.GetComponent<Slider>();
            Image image = o.GetComponent<Image>();
            Vector3 angles = o.transform.localEulerAngles;
            if (text != null)
            {
                screen.Append(" \"" + text.text + "\"");
            }
            if (button != null)
            {
                screen.Append(button.interactable ? " [on]" : " [off]");
            }
            if (slider != null)
            {
                // The value is shown with at most one decimal, as 450 or 37.5.
                screen.Append($" [{slider.value:0.#} in {slider.minValue}..{slider.maxValue}]");
            }
            if (image != null)
            {
                screen.Append(image.enabled ? " (shown" : " (hidden");
                screen.Append(image.sprite == null ? ")" : " " + image.sprite.name + ")");
            }
            // Objects without an AudioSource give null here, which is not equal to true.
            if (o.GetComponent<AudioSource>()?.isPlaying == true)
            {
                screen.Append(" sound playing");
            }
            // Only rotated objects get an angle, so unrotated ones add nothing.
            if (angles.x != 0 || angles.y != 0 || angles.z != 0)
            {
                screen.Append($" turned ({angles.x:0.#}, {angles.y:0.#}, {angles.z:0.#})");
            }
            screen.Append('\n');
        }
        return screen.ToString();
    }
}
