/*
 * Drives Tapsell Plus ads in a Unity scene. Start initializes the SDK, and the success callback
 * calls ReloadAds, which requests an interstitial and a rewarded ad unless one is already loaded
 * or loading. Each request method shares a loading flag, a loaded flag, a model and a failure
 * counter with its Show method. On failure a request schedules itself again through the Lunch
 * coroutine. Show methods play a stored model by its responseId, and closing an ad clears the
 * model and requests a new one.
 */
using System;
using System.Collections;
using TapsellPlusSDK;
using UnityEngine;
using UnityEngine.UI;

public class TapsellPlusAdsManager : MonoBehaviour
{
    [SerializeField]
    string TapsellKey = "YOUR_TAPSELL_KEY";
    [SerializeField]
    string intersitialZoneID = "YOUR_INTERSTITIAL_ZONE_ID";
    [SerializeField]
    string rewardedZoneID = "YOUR_REWARDED_ZONE_ID";
    [SerializeField]
    string bannerZoneID = "YOUR_BANNER_ZONE_ID";

    [SerializeField]
    Button intersitialBtn;
    [SerializeField]
    Button rewardedBtn;
    [SerializeField]
    Button bannerBtn;

    [SerializeField]
    Text debugTxt;

    /// <summary>
    /// Retry caps checked in the failure callbacks: with 5, one request gets at most six attempts
    /// (the first plus five retries) before its counter resets.
    /// </summary>
    private static readonly int InterstitialMaxLoad = 5;
    private static readonly int RewardedMaxLoad = 5;
    private static readonly int BannerMaxLoad = 5;
    /// <summary>
    /// Delay in seconds that Lunch waits before each retry; the int converts to Lunch's float
    /// parameter.
    /// </summary>
    private static readonly int MaxTryFrequency = 1;

    /// <summary>
    /// These flags let ReloadAds and ShowBanner skip a kind whose request is in flight or whose ad
    /// is already waiting.
    /// </summary>
    private bool isLoadingIntersitial = false;
    private bool isLoadedIntersitial = false;
    private bool isLoadingRewarded = false;
    private bool isLoadedRewarded = false;
    private bool isLoadingBanner = false;
    private bool isLoadedBanner = false;

    /// <summary>
    /// Consecutive failures per kind, cleared on success or when the cap is reached.
    /// </summary>
    private int interstitialLoadCount = 0;
    private int rewardedLoadCount = 0;
    private int bannerLoadCount = 0;

    /// <summary>
    /// Passed unchanged as the banner type argument to RequestStandardBannerAd.
    /// </summary>
    int bannerType = 1;

    /// <summary>
    /// Models from successful requests; their responseId feeds the show calls, and null means
    /// nothing is ready to show.
    /// </summary>
    TapsellPlusAdModel intersitialAdModel;
    TapsellPlusAdModel rewardedAdModel;
    TapsellPlusAdModel bannerAdModel;
    public GameObject CanvasAdQuestion;
    private void Start()
    {
        // The listeners are added whether or not initialization succeeds; until an ad loads, the
        // show methods only log and return.
        Init();
        intersitialBtn.onClick.AddListener(() => ShowIntersitial());
        rewardedBtn.onClick.AddListener(() => ShowRewarded(() =>
        {

        }));
        // The two numbers pass straight through as horizontal and vertical gravity to
        // ShowStandardBannerAd.
        bannerBtn.onClick.AddListener(() => ShowBanner(2, 5));

    }

    #region Methods
    private void Init()
    {
        // Ads are requested only from the success callback, so a failed initialization leaves
        // every model null.
        TapsellPlus.Initialize(TapsellKey, (x) =>
        {
            Log(x + " Initialized Successfully.");
            ReloadAds();
        }, (x) =>
        {
            Log($"Error in initializing TapsellPlus: {x}");
        });

        TapsellPlus.SetGdprConsent(true);
    }

    public void ReloadAds()
    {
        // Banners are never requested here, only through ShowBanner.
        if (!isLoadedIntersitial && !isLoadingIntersitial)
        {
            RequestInterstitial();
        }

        if (!isLoadedRewarded && !isLoadingRewarded)
        {
            RequestRewarded();
        }
    }

    private void RequestInterstitial()
    {
        try
        {
            // Set before the SDK call and kept true across retries; it clears only on success or
            // once the retry cap is reached.
            isLoadingIntersitial = true;
            TapsellPlus.RequestRewardedVideoAd(intersitialZoneID, (x) =>
            {
                Log("Interstitial Loaded successfully");
                intersitialAdModel = x;
                interstitialLoadCount = 0;
                isLoadedIntersitial = true;
                isLoadingIntersitial = false;
            }, (x) =>
            {
                Log("RequestInterstitial Error: " + x.message);
                intersitialAdModel = null;

                // Trace: the first failure sees 0, stores 1 and retries after 1 second; the sixth
                // failure sees 5, which is not below 5, so the counter resets and loading stops.
                if (interstitialLoadCount < InterstitialMaxLoad)
                {
                    interstitialLoadCount++;
                    Log($"failded: interstitial requested for {interstitialLoadCount} times\n\nError: {x.message}");
                    StartCoroutine(Lunch(MaxTryFrequency, () => RequestInterstitial()));
                }
                else
                {
                    // After the reset, a later ReloadAds can start a fresh round of six attempts.
                    interstitialLoadCount = 0;
                    isLoadingIntersitial = false;
                }
            });
        }
        catch (Exception e)
        {
            // Only exceptions thrown synchronously by the request call land here; failures
            // reported through the callback are handled above.
            Log("RequestInterstitial " + e.Message);
        }
    }

    private void RequestRewarded()
    {
        try
        {
            isLoadingRewarded = true;
            TapsellPlus.RequestRewardedVideoAd(rewardedZoneID, (x) =>
            {
                Log("Rewarded Loaded successfully");
                rewardedAdModel = x;
                rewardedLoadCount = 0;
                isLoadedRewarded = true;
                isLoadingRewarded = false;
            }, (x) =>
            {
                Log("RequestRewarded Error: " + x.message);
                rewardedAdModel = null;
                if (rewardedLoadCount < RewardedMaxLoad)
                {
                    rewardedLoadCount++;
                    Log($"failded: Rewarded requested for {rewardedLoadCount} times\n\nError: {x.message}");
                    StartCoroutine(Lunch(MaxTryFrequency, () => RequestRewarded()));
                }
                else
                {
                    rewardedLoadCount = 0;
                    isLoadingRewarded = false;
                }
            });
        }
        catch (Exception e)
        {
            Log("RequestRewarded " + e.Message);
        }
    }

    /// <summary>
    /// The gravity values are captured so that each retry and the final show use the same position.
    /// </summary>
    private void RequestBanner(int horizontalGravirty, int verticalGravity)
    {
        isLoadingBanner = true;
        TapsellPlus.RequestStandardBannerAd(bannerZoneID, bannerType, (x) =>
        {
            Log("RequestBanner on response: " + x.responseId);
            bannerAdModel = x;
            bannerLoadCount = 0;
            isLoadedBanner = true;
            isLoadingBanner = false;

            // The banner is placed as soon as it loads, and ShowBanner(true) then calls
            // DisplayStandardBannerAd.
            TapsellPlus.ShowStandardBannerAd(bannerAdModel.responseId, horizontalGravirty, verticalGravity, x =>
            {
                Log("DisplayBanner onOpenAd: " + x.zoneId);
            }, error =>
            {
                Log("DisplayBanner onError: " + error.errorMessage);
            });

            ShowBanner(true);

        }, (x) =>
        {
            Log("RequestBanner Error: " + x.message);
            bannerAdModel = null;
            if (bannerLoadCount < BannerMaxLoad)
            {
                bannerLoadCount++;
                Log($"failded: Banner requested for {bannerLoadCount} times\n\nError: {x.message}");
                StartCoroutine(Lunch(MaxTryFrequency, () => RequestBanner(horizontalGravirty, verticalGravity)));
            }
            else
            {
                bannerLoadCount = 0;
                isLoadingBanner = false;
            }
        });
    }
    #endregion

    #region Actions
    public void ShowIntersitial()
    {
        // The model is null before the first load and after onCloseAd.
        if (intersitialAdModel == null)
        {
            Log("ShowIntersitial -> Intersitial is null");
            return;
        }

        try
        {
            TapsellPlus.ShowRewardedVideoAd(intersitialAdModel.responseId, (x) =>
            {
                Log("Intersitial onOpenAd " + x.zoneId);
            }, (x) =>
            {
                // The second callback is the reward callback; it stores 1 under this PlayerPrefs
                // key.
                PlayerPrefs.SetInt("AdUsedForSkipLevel", 1);
            }, (x) =>
            {
                Log("Intersitial onCloseAd " + x.zoneId);
                intersitialAdModel = null;
                isLoadedIntersitial = false;
                // Requesting on close queues the next interstitial without waiting for ReloadAds.
                RequestInterstitial();
            }, (x) =>
            {
                Log("Intersitial onError " + x.errorMessage);

            });
        }
        catch (Exception e)
        {
            Log("ShowIntersitial Error: " + e.Message);
        }
    }

    public void ShowRewarded(Action onEarnedReward)
    {
        if (rewardedAdModel == null)
        {
            Log("ShowRewarded -> Rewarded is null");
            return;
        }

        try
        {
            TapsellPlus.ShowRewardedVideoAd(rewardedAdModel.responseId, (x) =>
            {
                Log("Rewarded onOpenAd " + x.zoneId);

            }, (x) =>
            {

                Log("Rewarded onReward " + x.zoneId);
                // The caller's action runs before the canvas is hidden and the knife unlock is
                // written.
                onEarnedReward?.Invoke();
                CanvasAdQuestion.SetActive(false);
                // GetInt returns 0 when the key is missing, and only the values 2 to 6 write
                // anything: 4 stores Knife4 = Unlock, while 0, 1 or 7 store nothing.
                int temp = PlayerPrefs.GetInt("KnifeChosenForAd");
                if (temp == 2)
                {
                    PlayerPrefs.SetString("Knife2", "Unlock");
                }
                else if (temp == 3)
                {
                    PlayerPrefs.SetString("Knife3", "Unlock");

                }
                else if(temp == 4)
                {
                    PlayerPrefs.SetString("Knife4", "Unlock");
                }
                else if (temp == 5)
                {
                    PlayerPrefs.SetString("Knife5", "Unlock");
                }
                else if (temp == 6)
                {
                    PlayerPrefs.SetString("Knife6", "Unlock");
                }
            }, (x) =>
            {
                Log("Rewarded onCloseAd " + x.zoneId);
                // Clearing the model first makes ShowRewarded log and return until the new request
                // succeeds.
                rewardedAdModel = null;
                isLoadedRewarded = false;
                RequestRewarded();
            }, (x) =>
            {
                Log("Rewarded onError " + x.errorMessage);

            });
        }
        catch (Exception e)
        {
            Log("ShowRewarded Error: " + e.Message);
        }
    }

    /// <summary>
    /// Destroys any previous banner, then requests one, which shows itself on load. This happens
    /// only while no banner is loaded or loading, and isLoadedBanner is never cleared here, so
    /// calls after a successful load return without effect.
    /// </summary>
    public void ShowBanner(int horizontalGravirty, int verticalGravity)
    {
        if (!isLoadedBanner && !isLoadingBanner)
        {
            if (bannerAdModel != null)
            {
                TapsellPlus.DestroyStandardBannerAd(bannerAdModel.responseId);
            }
            RequestBanner(horizontalGravirty, verticalGravity);
            return;
        }
    }

    public void ShowBanner(bool active)
    {
        // Nothing is toggled until a banner request has succeeded.
        if (bannerAdModel == null)
        {
            return;
        }

        if (active)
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
    /// Waits the given seconds of scaled game time, then runs the action; the retries are spaced
    /// out this way.
    /// </summary>
    IEnumerator Lunch(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }

    private void Log(string message)
    {
        // A null message shows as empty text but is still sent to the console.
        debugTxt.text = message ?? "";
        Debug.Log(message);
    }
}
