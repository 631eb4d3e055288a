/*
 * Runs the Google Mobile Ads interstitial and rewarded video as one object that persists across
 * scenes. Start keeps only the first instance, loads both ads, and attaches the rewarded handlers
 * once. The show methods check that an ad is loaded; otherwise they fall back to a menu's reward
 * prompt or a notification popup. The close and reward handlers request the next ad and restore
 * the SoundAnima audio if music was on when the ad was shown. A finished rewarded video starts a
 * coroutine that waits for blocking screens to go before showing the reward popup.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds.Api;
using System;

using AdsData;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class EvnoRenAds : MonoBehaviour {

    /// <summary>
    /// Set by the first instance's Start and kept for the whole run.
    /// </summary>
    public static EvnoRenAds Instance = null;

	/// <summary>
	/// Replaced by a fresh object after every close, so one object serves one showing.
	/// </summary>
	private InterstitialAd interstitial;
    /// <summary>
    /// Holds the SDK's shared RewardBasedVideoAd.Instance and is reassigned on every request.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;


    /// <summary>
    /// Static because the handlers sit on the SDK's shared rewarded singleton, so a recreated
    /// component must not add them again.
    /// </summary>
    public static bool rewardBasedEventHandlersSet = false;

    /// <summary>
    /// Set when an ad is shown while music is enabled; whichever handler runs first clears it and
    /// unmutes, so the unmute happens once.
    /// </summary>
    public bool checkBackGroundMusic = false;


	void Start () {
		 Debug.Log ("call start herer.....");

        #region Singleton

        // A later copy of this component destroys its own object and never requests ads or adds
        // handlers.
        if (Instance != null)
        {
            Destroy(gameObject); // avoid double delegate

            if (interstitial != null){
                interstitial.Destroy();
                interstitial = null;
            }

        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            RequestInterstitial();

            RequestRewardBasedVideo();

            // This runs after RequestRewardBasedVideo because rewardBasedVideo is null until that
            // call assigns it.
            if (!rewardBasedEventHandlersSet) {
                rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
                rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
                rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
                rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
                rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
                rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
                rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

                rewardBasedEventHandlersSet = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Any earlier interstitial is destroyed first, so at most one is held; then a new one is
    /// loaded and its handlers are attached.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		if (interstitial != null)
         {
            interstitial.Destroy();
            interstitial = null;
        }
        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        interstitial.OnAdClosed += HandleInterstitialAdClosed;
        interstitial.OnAdFailedToLoad += HandleInterstitialAdFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialAdOpening;
    }

    /// <summary>
    /// When the interstitial isn't loaded, this offers a rewarded video through the active menu
    /// instead.
    /// </summary>
    public void ShowInterstitial()
    {

        Debug.Log("show interstitial video....  " + interstitial.IsLoaded());

        if (interstitial.IsLoaded())
        {
            // This records that music was playing, so the close handler can unmute the ad audio
            // afterwards.
            if (SettingsLanlerio.isMusic)
            {
                checkBackGroundMusic = true;
            }
            interstitial.Show();
        }
        else
        {
            Debug.Log("Show watch video>>>>>>");
            // BIOMenu takes priority, so if both menus are active only BIOMenu prompts.
            if (BIOMenu.instance.isActiveAndEnabled)
            {
                BIOMenu.instance.showrewardvideo();
            }
            else if (MapSelectionLanlerio.instance.isActiveAndEnabled)
            {
                MapSelectionLanlerio.instance.showrewardvideo();
            }
        }
    }

    /// <summary>
    /// The handlers are removed before Destroy so the discarded ad no longer calls into this
    /// component. Then the reward prompt and audio are handled, and a new interstitial is
    /// requested.
    /// </summary>
    public void HandleInterstitialAdClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed");

        interstitial.OnAdClosed -= HandleInterstitialAdClosed;
        interstitial.OnAdFailedToLoad -= HandleInterstitialAdFailedToLoad;
        interstitial.OnAdOpening -= HandleInterstitialAdOpening;
        interstitial.Destroy();
        interstitial = null;
        GlobalScript.onceintad = false;
        GlobalScript.multiad = false;
        Debug.Log("ENDS "+GlobalScript.onceintad);
        if (BIOMenu.instance.isActiveAndEnabled)
        {
            BIOMenu.instance.showrewardvideo();
        }
        else if (MapSelectionLanlerio.instance.isActiveAndEnabled)
        {
            MapSelectionLanlerio.instance.showrewardvideo();
        }

        if (checkBackGroundMusic)
        {
            checkBackGroundMusic = false;
            // The object is looked up by name on each close; if no SoundAnima exists, the unmute
            // is skipped.
            GameObject mySoundAnima = GameObject.Find("SoundAnima");
            if (mySoundAnima != null)
            {
                mySoundAnima.GetComponent<LoadingSound>().ads.mute = false;
            }
        }
        // Instantiate Interstitial Ad again for next play
        RequestInterstitial();
    }


    /// <summary>
    /// Sends an analytics event to both Facebook and Firebase each time an interstitial opens.
    /// </summary>
    public void HandleInterstitialAdOpening(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialAdOpening");
        FacebookManager.instance.LogEvent("Interstitial Ad Watched");
        PBFireBaseAnalytics.Instance.LogEvent("InterstitialAdWatched");
    }

    public void HandleInterstitialAdFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialAdFailedToLoad");
    }

    /// <summary>
    /// This is called at start and again after each reward, close and load failure, so a new video
    /// is always being fetched.
    /// </summary>
    private void RequestRewardBasedVideo(){
		
		string adUnitId = "ca-app-pub-0000000000000000/0000000001";
		rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Load the rewarded video ad with the request.
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request,adUnitId );
	}

    /// <summary>
    /// This returns false before the first request, when the field is still null.
    /// </summary>
    public bool CanShowRewardedVideo()
    {
        bool value = false;

        if (rewardBasedVideo != null)
            value = rewardBasedVideo.IsLoaded();

        return value;
    }

    /// <summary>
    /// When no video is loaded, a "Video not available" notification is instantiated from Resources
    /// instead.
    /// </summary>
    public void ShowRewardBasedVideo()
    {

        Debug.Log("show rewarded video....  " + rewardBasedVideo.IsLoaded());
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.Log("Video Started");
            rewardBasedVideo.Show();
            if (SettingsLanlerio.isMusic)
            {
                checkBackGroundMusic = true;
            }
        }
        else
        {
            Debug.Log("Video Not Started");

            GameObject info = Instantiate(Resources.Load("Notification")) as GameObject;
            info.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Video not available.",null);
        }
    }


    /// <summary>
    /// The SDK's Type and Amount are only logged; the actual reward depends on
    /// GlobalScript.videoRewardType in collectrewards.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        Debug.Log("User rewarded with: " + amount.ToString() + " " + type);
        Debug.Log("Video Ended");

        collectreward();
        RequestRewardBasedVideo();
        if (checkBackGroundMusic)
        {
            checkBackGroundMusic = false;
            GameObject mySoundAnima = GameObject.Find("SoundAnima");
            if (mySoundAnima != null)
            {
                mySoundAnima.GetComponent<LoadingSound>().ads.mute = false;
            }
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLoaded");
    }

    /// <summary>
    /// Each failure starts another request right away, with no delay or limit.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoFailedToLoad" + args.Message);
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoOpened");
        FacebookManager.instance.LogEvent("Rewarded Video Opened");
        PBFireBaseAnalytics.Instance.LogEvent("RewardedVideoOpened");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoStarted");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args){
		// The field is cleared and then immediately reassigned by RequestRewardBasedVideo, which
		// loads the next video.
		rewardBasedVideo = null;
		Debug.Log("HandleRewardBasedVideoClosed");
		RequestRewardBasedVideo();
        if (checkBackGroundMusic)
        {
            checkBackGroundMusic = false;
            GameObject mySoundAnima = GameObject.Find("SoundAnima");
            if (mySoundAnima != null)
            {
                mySoundAnima.GetComponent<LoadingSound>().ads.mute = false;
            }
        }

	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args){
		Debug.Log("HandleRewardBasedVideoLeftApplication");
        FacebookManager.instance.LogEvent("Rewarded Video Clicked");
        PBFireBaseAnalytics.Instance.LogEvent("RewardedVideoClicked");

    }

    /// <summary>
    /// This runs the reward as a coroutine so it can wait across frames until the screen is free.
    /// </summary>
    public void collectreward()
    {
        StartCoroutine(collectrewards());
    }

    /// <summary>
    /// This checks once per frame and shows the reward popup only when no splash or popup screen is
    /// present. The coins case passes 500 and 1, and the energy case passes 1 and 2. If the type is
    /// neither, no popup is shown.
    /// </summary>
    IEnumerator collectrewards()
    {
        // The bare instance checks use Unity's object truth test, which is false for null or
        // destroyed objects. Some screens block only while they are active and enabled, others
        // whenever they exist.
        while (SceneLoader.Instance.splash != null || NotificationScreenScript.instance || 
                (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) || 
                AboutUsScript.instance || DailyBonusScript.instance || WeaponUnlockScript.instance || OffersPopUp.instance || 
                 (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) ||
                (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled) ||
                (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled)
              )
        {
            Debug.Log("...Collect Reward In QUEUE...");
            // This waits one frame before checking again.
            yield return null;
        }

        if (GlobalScript.instance.videoRewardType == VideoRewardTypes.coins)
        {
            Debug.Log("Rewards coins>>>>");
            GameObject info = Instantiate(Resources.Load("Notification")) as GameObject;
            info.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 500, 1, true);
        }
        else if (GlobalScript.instance.videoRewardType == VideoRewardTypes.energy)
        {
            Debug.Log(">>>>Rewwrds coins");
            GameObject info = Instantiate(Resources.Load("Notification")) as GameObject;
            info.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 1, 2, true);
        }
    }

    
}
