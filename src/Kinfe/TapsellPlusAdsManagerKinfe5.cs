/*
 * Loads and shows Tapsell Plus ads: a rewarded video behind rewardedBtn, plus request and show
 * paths for an interstitial zone and a standard banner. Start calls Init and wires the button. The
 * SDK's init success callback calls ReloadAds, which requests the rewarded ad. Each request stores
 * the returned TapsellPlusAdModel and its loading/loaded flags. On failure it retries through the
 * Lunch coroutine, one second apart, up to five times. When the SDK reports a reward, the ad hides
 * imgKnifeLock and writes the "Knife5" unlock to PlayerPrefs. Closing the ad clears the model and
 * requests the next one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using TapsellPlusSDK;

public class TapsellPlusAdsManagerKinfe5 : MonoBehaviour
{
    /// <summary>
    /// These fields are serialized, so values set in the Unity Inspector replace these defaults.
    /// TapsellKey goes to Initialize and each zone ID goes to its matching request.
    /// </summary>
    [SerializeField] private string TapsellKey = "YOUR_TAPSELL_KEY";
    [SerializeField] private string intersitialZoneID = "YOUR_INTERSTITIAL_ZONE_ID";
    [SerializeField] private string rewardedZoneID = "YOUR_REWARDED_ZONE_ID";
    [SerializeField] private string bannerZoneID = "YOUR_BANNER_ZONE_ID"; 
    
    /// <summary>
    /// A failed request is retried while its count is below 5. One load attempt therefore sends at
    /// most 6 requests, 1 initial and 5 retries, before it gives up.
    /// </summary>
    const int InterstitialMaxLoad = 5;
    const int RewardedMaxLoad = 5;
    const int BannerMaxLoad = 5;
    /// <summary>
    /// This is passed to Lunch as the delay in seconds, so each retry starts 1 second after the
    /// failure that scheduled it.
    /// </summary>
    const int MaxTryFrequency = 1;

    /// <summary>
    /// Loading is true from sending a request until it succeeds or runs out of retries, including
    /// the wait before a retry. Loaded means a model is ready. ReloadAds and ShowBanner check both
    /// so they never start a second request while one is pending.
    /// </summary>
    private bool isLoadingIntersitial = false;
    private bool isLoadedIntersitial = false;

    private bool isLoadingRewarded = false;
    private bool isLoadedRewarded = false;

    private bool isLoadingBanner = false;
    private bool isLoadedBanner = false;

    /// <summary>
    /// These count consecutive failures per ad type. Each is reset to 0 on success or when the
    /// limit is reached, so the next load attempt gets the full retry budget again.
    /// </summary>
    private int interstitialLoadCount = 0;
    private int rewardedLoadCount = 0;
    private int bannerLoadCount = 0;

    /// <summary>
    /// Each is null until its request succeeds and is cleared again on failure or after the ad
    /// closes. The show methods treat null as nothing to show and pass responseId to the SDK
    /// otherwise.
    /// </summary>
    private TapsellPlusAdModel intersitialAdModel;
    private TapsellPlusAdModel rewardedAdModel;
    private TapsellPlusAdModel bannerAdModel;

    private int bannerType = 1;

    [SerializeField] private Button rewardedBtn;

    public int KnifeModelNumber;
    public GameObject imgKnifeLock;

    /// <summary>
    /// A click before the rewarded ad has loaded reaches the null check in ShowRewarded and shows
    /// nothing.
    /// </summary>
    void Start()
    {
        Init();

        rewardedBtn.onClick.AddListener(() =>
        {
            // The empty callback adds no reward of its own; the unlock happens inside
            // ShowRewarded's reward handler.
            ShowRewarded(() => { });
        });

    }

    private void Init()
    {
        // Ads are requested only from the success callback. If initialization fails, every model
        // stays null and the show methods return early.
        TapsellPlus.Initialize(TapsellKey, (adNetworkName) =>
        {
            Log(adNetworkName + " Initialized Successfully.");
            ReloadAds();

        }, (error) =>
        {
            Log(string.Format("Error in initializing TapsellPlus: {0}", error));
        });

        // Consent is set straight after Initialize is called, without waiting for either of its
        // callbacks.
        TapsellPlus.SetGdprConsent(true);
    }
    /// <summary>
    /// Only the rewarded zone is loaded here. The guard skips the request when an ad is ready or a
    /// request or scheduled retry is already in flight.
    /// </summary>
    public void ReloadAds()
    {
        if (isLoadedRewarded == false && isLoadingRewarded == false)
            RequestRewarded();
    }
    #region Request Ads
    /// <summary>
    /// Loads an ad for intersitialZoneID, retrying on failure. ShowIntersitial's close handler
    /// calls this again so a fresh ad follows each one shown.
    /// </summary>
    private void RequestInterstitial()
    {
        try
        {
            isLoadingIntersitial = true;
            TapsellPlus.RequestRewardedVideoAd(intersitialZoneID,
                (tapsellPlusAdModel) =>
                {
                    Log("Interstitial Loaded successfully");

                    intersitialAdModel = tapsellPlusAdModel;
                    interstitialLoadCount = 0;

                    isLoadedIntersitial = true;
                    isLoadingIntersitial = false;
                },
                (error) =>
                {
                    Log("RequestInterstitial Error: " + error.message);

                    intersitialAdModel = null;

                    // Example: the first failure finds the count at 0, raises it to 1 and retries
                    // in 1 second. The failure that finds the count at 5 takes the else branch and
                    // stops retrying.
                    if (interstitialLoadCount < InterstitialMaxLoad)
                    {
                        interstitialLoadCount++;
                        Log(string.Format("failded: interstitial requested for {0} times\n\nError: {1}", interstitialLoadCount, error.message));

                        // The retry runs as a coroutine on this component. Unity stops coroutines
                        // when the GameObject is deactivated or destroyed, so the retry then never
                        // fires.
                        StartCoroutine(Lunch(MaxTryFrequency, () => { RequestInterstitial(); }));
                    }
                    else
                    {
                        interstitialLoadCount = 0;
                    }
                });
        }
        catch (Exception ex)
        {
            Log("RequestInterstitial " + ex.Message);
        }
    }

    /// <summary>
    /// Loads the ad that rewardedBtn shows. Success resets the failure count and flips the flags
    /// from loading to loaded. Failure clears the model and schedules a retry.
    /// </summary>
    private void RequestRewarded()
    {
        try
        {
            isLoadingRewarded = true;
            TapsellPlus.RequestRewardedVideoAd(rewardedZoneID,
                (tapsellPlusAdModel) =>
                {
                    Log("Rewarded Loaded successfully");

                    rewardedAdModel = tapsellPlusAdModel;
                    rewardedLoadCount = 0;

                    isLoadedRewarded = true;
                    isLoadingRewarded = false;
                },
                (error) =>
                {
                    Log("RequestRewarded Error: " + error.message);

                    rewardedAdModel = null;

                    if (rewardedLoadCount < RewardedMaxLoad)
                    {
                        rewardedLoadCount++;
                        Log(string.Format("failded: Rewarded requested for {0} times\n\nError: {1}", rewardedLoadCount, error.message));

                        StartCoroutine(Lunch(MaxTryFrequency, () => { RequestRewarded(); }));
                    }
                    else
                    {
                        rewardedLoadCount = 0;
                        // Clearing the loading flag after the last retry lets a later ReloadAds
                        // call start a new attempt; otherwise its guard would block it.
                        isLoadingRewarded = false;
                    }
                });
        }
        catch (Exception ex)
        {
            Log("RequestRewarded " + ex.Message);
        }
    }

    /// <summary>
    /// The two gravity values are captured by the callbacks, so the banner and any retry request
    /// use the same position.
    /// </summary>
    private void RequestBanner(int horizontalGravirty, int verticalGravity)
    {
        isLoadingBanner = true;
        TapsellPlus.RequestStandardBannerAd(bannerZoneID, bannerType,
            (tapsellPlusAdModel) =>
            {
                Log("RequestBanner on response: " + tapsellPlusAdModel.responseId);

                bannerAdModel = tapsellPlusAdModel;

                bannerLoadCount = 0;
                isLoadedBanner = true;
                isLoadingBanner = false;

                // The banner is placed at the requested gravities. ShowBanner(true) then displays
                // it; bannerAdModel is already set at that point, so that method's null check
                // passes.
                TapsellPlus.ShowStandardBannerAd(
                        bannerAdModel.responseId,
                        horizontalGravirty,
                        verticalGravity,
                        x => { Log("DisplayBanner onOpenAd: " + x.zoneId); },
                        error => { Log("DisplayBanner onError: " + error.errorMessage); }
                    );

                ShowBanner(true);
            },
            (error) =>
            {
                Log("RequestBanner Error: " + error.message);

                bannerAdModel = null;

                if (bannerLoadCount < BannerMaxLoad)
                {
                    bannerLoadCount++;
                    Log(string.Format("failded: Banner requested for {0} times\n\nError: {1}", bannerLoadCount, error.message));

                    StartCoroutine(Lunch(MaxTryFrequency, () => { RequestBanner(horizontalGravirty, verticalGravity); }));
                }
                else
                {
                    bannerLoadCount = 0;
                    isLoadingBanner = false;
                }
            });
    }
    #endregion

    #region Show Ads
    /// <summary>
    /// Returns at once when no interstitial model is held. After the ad closes, the model is
    /// dropped and a new request is sent so a later call has something to show.
    /// </summary>
    public void ShowIntersitial()
    {
        if (intersitialAdModel == null)
        {
            Log("ShowIntersitial -> Intersitial is null");
            return;
        }
        try
        {
            TapsellPlus.ShowRewardedVideoAd(
                intersitialAdModel.responseId,
                (tapsellPlusAdModel) =>
                {
                    Log("Intersitial onOpenAd " + tapsellPlusAdModel.zoneId);
                },
                (tapsellPlusAdModel) =>
                {
                },
                (tapsellPlusAdModel) =>
                {
                    Log("Intersitial onCloseAd " + tapsellPlusAdModel.zoneId);

                    intersitialAdModel = null;
                    isLoadedIntersitial = false;

                    RequestInterstitial();
                },
                (error) =>
                {
                    Log("Intersitial onError " + error.errorMessage);
                });
        }
        catch (Exception ex)
        {
            Log("ShowIntersitial Error: " + ex.Message);
        }
    }

    /// <summary>
    /// onEarnedReward runs only when the SDK reports a reward, before the lock image is hidden and
    /// the unlock is saved. Closing the ad clears the model and requests a replacement, whether or
    /// not a reward was earned.
    /// </summary>
    public void ShowRewarded(Action onEarnedReward)
    {
        if (rewardedAdModel == null)
        {
            Log("ShowRewarded -> Rewarded is null");
            return;
        }

       
        try
        {
            TapsellPlus.ShowRewardedVideoAd(
                rewardedAdModel.responseId,
                (tapsellPlusAdModel) =>
                {
                    Log("Rewarded onOpenAd " + tapsellPlusAdModel.zoneId);
                },
               
                (tapsellPlusAdModel) =>
                {
                    Log("Rewarded onReward " + tapsellPlusAdModel.zoneId);

                    onEarnedReward?.Invoke();

                    imgKnifeLock.SetActive(false);

                    // The "Knife5" key holds "Unlock". PlayerPrefs keeps it across sessions once
                    // saved, which Unity also does on a normal quit.
                    PlayerPrefs.SetString("Knife5", "Unlock");
                },
                (tapsellPlusAdModel) =>
                {
                    Log("Rewarded onCloseAd " + tapsellPlusAdModel.zoneId);

                    rewardedAdModel = null;
                    isLoadedRewarded = false;

                    RequestRewarded();
                },
                (error) =>
                {
                    Log("Rewarded onError " + error.errorMessage);
                });
        }
        catch (Exception ex)
        {
            Log("ShowRewarded Error: " + ex.Message);
        }
    }

    /// <summary>
    /// Requests, and so shows, a banner only when none is loaded or loading, and destroys any old
    /// banner first. Nothing in this class clears isLoadedBanner, so calls after a successful load
    /// leave the current banner as it is.
    /// </summary>
    public void ShowBanner(int horizontalGravirty, int verticalGravity)
    {
        if (isLoadedBanner == false && isLoadingBanner == false)
        {
            if (bannerAdModel != null)
                TapsellPlus.DestroyStandardBannerAd(bannerAdModel.responseId);

            RequestBanner(horizontalGravirty, verticalGravity);
        }
    }

    /// <summary>
    /// Shows or hides the banner that is already placed. Returns without effect while no banner
    /// model is held, such as before the first load or after a failed one.
    /// </summary>
    public void ShowBanner(bool active)
    {
        if (bannerAdModel == null)
            return;

        if (active == true)
        {
            TapsellPlus.DisplayStandardBannerAd();
        }
        else
        {
            TapsellPlus.HideStandardBannerAd();
        }
    }
    #endregion

    /// <summary>
    /// WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the retry until time runs
    /// again. A null action is skipped.
    /// </summary>
    IEnumerator Lunch(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }

    void Log(string message)
    {
    }
}
