using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Ad requests for the reward screens, on "Main Camera". Rewards are collected only while an
/// interstitial is loaded; the rewarded video clears the daily watch-video task.
/// </summary>
public class Adds : MonoBehaviour {

    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

    public void NewInterstial()
    {
        interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void NewVideo()
    {
        // The video ad is one shared instance, so the reward handler is added once.
        rewardBasedVideo.OnAdRewarded -= HandleVideoRewarded;
        rewardBasedVideo.OnAdRewarded += HandleVideoRewarded;
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), "ca-app-pub-3940256099942544/5224354917");
    }

    public void ShowVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        GameControl.control.interstitialLoaded = true;
    }

    void HandleVideoRewarded(object sender, Reward args)
    {
        GameControl.control.watchVideoGiftsButton = false;
        GameControl.control.Save();
    }
}
