/*
 * Runs Tapsell Plus ads to unlock one knife, with the persisted flag stored under the PlayerPrefs
 * key "Knife4". Start calls Init. When the SDK reports success, ReloadAds loads a rewarded ad into
 * rewardedAdModel, and the serialized button calls ShowRewarded with that model. A reward hides
 * imgKnifeLock and saves the unlock. Closing the ad nulls the model and immediately requests a
 * replacement. Failed requests for rewarded, interstitial and banner ads each retry through the
 * Lunch coroutine after one second, tracked by a per-kind counter that resets on success or when
 * the limit is reached.
 */
using System;
using System.Collections;
using TapsellPlusSDK;
using UnityEngine;
using UnityEngine.UI;

public class TapsellPlusAdsManagerKinfe4 : MonoBehaviour
{
    [SerializeField]
    private string TapsellKey = "YOUR_TAPSELL_KEY";

    [SerializeField]
    private string intersitialZoneID = "YOUR_INTERSTITIAL_ZONE_ID";

    [SerializeField]
    private string rewardedZoneID = "YOUR_REWARDED_ZONE_ID";

    [SerializeField]
    private string bannerZoneID = "YOUR_BANNER_ZONE_ID";

    /// <summary>
    /// Sent as the banner size argument to RequestStandardBannerAd.
    /// </summary>
    private int bannerType = 1;

    private const int InterstitialMaxLoad = 5;

    private const int RewardedMaxLoad = 5;

    private const int BannerMaxLoad = 5;

    /// <summary>
    /// Seconds to wait before a failed request is retried.
    /// </summary>
    private const int MaxTryFrequency = 1;

    /// <summary>
    /// Paired loading and loaded flags per ad kind, set by the request callbacks and read by
    /// ReloadAds and ShowBanner to avoid duplicate requests.
    /// </summary>
    private bool isLoadingIntersitial;

    private bool isLoadedIntersitial;

    private bool isLoadingRewarded;

    private bool isLoadedRewarded;

    private bool isLoadingBanner;

    private bool isLoadedBanner;

    /// <summary>
    /// Consecutive failures per ad kind. A success sets the count to 0, and so does reaching the
    /// max-load limit.
    /// </summary>
    private int interstitialLoadCount;

    private int rewardedLoadCount;

    private int bannerLoadCount;

    /// <summary>
    /// Models returned by a successful load; their responseId is what the show and destroy calls
    /// take. They are null when nothing is loaded.
    /// </summary>
    private TapsellPlusAdModel intersitialAdModel;

    private TapsellPlusAdModel rewardedAdModel;

    private TapsellPlusAdModel bannerAdModel;

    [SerializeField]
    private Button rewardedBtn;

    public int KnifeModelNumber;

    public GameObject imgKnifeLock;

    private void Start()
    {
        Init();
        // The lambda gives ShowRewarded an empty reward callback, so all of the unlock effect
        // comes from ShowRewarded itself.
        rewardedBtn.onClick.AddListener(delegate
        {
            ShowRewarded(delegate
            {
            });
        });
    }

    private void Init()
    {
        TapsellPlus.Initialize(TapsellKey, delegate (string adNetworkName)
        {
            Log(adNetworkName + " Initialized Successfully.");
            ReloadAds();
        }, delegate (TapsellPlusAdNetworkError error)
        {
            Log($"Error in initializing TapsellPlus: {error}");
        });
        // Called right after Initialize is called, before the init callback reports success.
        TapsellPlus.SetGdprConsent(isGdprAccepted: true);
    }

    public void ReloadAds()
    {
        // Skips the request when an ad is already held or a request is pending, so repeated calls
        // never stack parallel loads.
        if (!isLoadedRewarded && !isLoadingRewarded)
        {
            RequestRewarded();
        }
    }

    private void RequestInterstitial()
    {
        try
        {
            isLoadingIntersitial = true;
            // The interstitial zone is loaded through the rewarded-video request call, and
            // ShowIntersitial shows it through the rewarded-video show call.
            TapsellPlus.RequestRewardedVideoAd(intersitialZoneID, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Interstitial Loaded successfully");
                intersitialAdModel = tapsellPlusAdModel;
                interstitialLoadCount = 0;
                isLoadedIntersitial = true;
                isLoadingIntersitial = false;
            }, delegate (TapsellPlusRequestError error)
            {
                Log("RequestInterstitial Error: " + error.message);
                intersitialAdModel = null;
                // With a limit of 5, a request that keeps failing is sent six times in total, one
                // second apart, before the counter returns to 0.
                if (interstitialLoadCount < InterstitialMaxLoad)
                {
                    interstitialLoadCount++;
                    Log($"failded: interstitial requested for {interstitialLoadCount} times\n\nError: {error.message}");
                    StartCoroutine(Lunch(MaxTryFrequency, delegate
                    {
                        RequestInterstitial();
                    }));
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

    private void RequestRewarded()
    {
        try
        {
            isLoadingRewarded = true;
            TapsellPlus.RequestRewardedVideoAd(rewardedZoneID, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Rewarded Loaded successfully");
                rewardedAdModel = tapsellPlusAdModel;
                rewardedLoadCount = 0;
                isLoadedRewarded = true;
                isLoadingRewarded = false;
            }, delegate (TapsellPlusRequestError error)
            {
                Log("RequestRewarded Error: " + error.message);
                rewardedAdModel = null;
                if (rewardedLoadCount < RewardedMaxLoad)
                {
                    rewardedLoadCount++;
                    Log($"failded: Rewarded requested for {rewardedLoadCount} times\n\nError: {error.message}");
                    StartCoroutine(Lunch(MaxTryFrequency, delegate
                    {
                        RequestRewarded();
                    }));
                }
                else
                {
                    // The loading flag is cleared only here and on success, so while retries are
                    // scheduled ReloadAds still sees a load in progress.
                    rewardedLoadCount = 0;
                    isLoadingRewarded = false;
                }
            });
        }
        catch (Exception ex)
        {
            Log("RequestRewarded " + ex.Message);
        }
    }

    private void RequestBanner(int horizontalGravirty, int verticalGravity)
    {
        isLoadingBanner = true;
        // The gravity parameters are only used after loading, in the success callback, and are
        // passed again on each retry.
        TapsellPlus.RequestStandardBannerAd(bannerZoneID, bannerType, delegate (TapsellPlusAdModel tapsellPlusAdModel)
        {
            Log("RequestBanner on response: " + tapsellPlusAdModel.responseId);
            bannerAdModel = tapsellPlusAdModel;
            bannerLoadCount = 0;
            isLoadedBanner = true;
            isLoadingBanner = false;
            TapsellPlus.ShowStandardBannerAd(bannerAdModel.responseId, horizontalGravirty, verticalGravity, delegate (TapsellPlusAdModel x)
            {
                Log("DisplayBanner onOpenAd: " + x.zoneId);
            }, delegate (TapsellPlusErrorModel error)
            {
                Log("DisplayBanner onError: " + error.errorMessage);
            });
            // After ShowStandardBannerAd, this makes the loaded banner visible through
            // DisplayStandardBannerAd.
            ShowBanner(active: true);
        }, delegate (TapsellPlusRequestError error)
        {
            Log("RequestBanner Error: " + error.message);
            bannerAdModel = null;
            // Banner retries follow the same six-attempt pattern as the other ad kinds.
            if (bannerLoadCount < BannerMaxLoad)
            {
                bannerLoadCount++;
                Log($"failded: Banner requested for {bannerLoadCount} times\n\nError: {error.message}");
                StartCoroutine(Lunch(MaxTryFrequency, delegate
                {
                    RequestBanner(horizontalGravirty, verticalGravity);
                }));
            }
            else
            {
                bannerLoadCount = 0;
                isLoadingBanner = false;
            }
        });
    }

    public void ShowIntersitial()
    {
        // Nothing to show until a request has succeeded.
        if (intersitialAdModel == null)
        {
            Log("ShowIntersitial -> Intersitial is null");
            return;
        }
        try
        {
            TapsellPlus.ShowRewardedVideoAd(intersitialAdModel.responseId, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Intersitial onOpenAd " + tapsellPlusAdModel.zoneId);
            }, delegate
            {
            }, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Intersitial onCloseAd " + tapsellPlusAdModel.zoneId);
                intersitialAdModel = null;
                isLoadedIntersitial = false;
                // Starts loading the next interstitial as soon as the current one closes.
                RequestInterstitial();
            }, delegate (TapsellPlusErrorModel error)
            {
                Log("Intersitial onError " + error.errorMessage);
            });
        }
        catch (Exception ex)
        {
            Log("ShowIntersitial Error: " + ex.Message);
        }
    }

    public void ShowRewarded(Action onEarnedReward)
    {
        // A click before loading finishes, or after a close but before the reload arrives, lands
        // here and returns.
        if (rewardedAdModel == null)
        {
            Log("ShowRewarded -> Rewarded is null");
            return;
        }
        try
        {

            TapsellPlus.ShowRewardedVideoAd(rewardedAdModel.responseId, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Rewarded onOpenAd " + tapsellPlusAdModel.zoneId);
            }, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Rewarded onReward " + tapsellPlusAdModel.zoneId);
                // Runs only when the SDK reports a reward, not on open or close, so the knife
                // stays locked if the ad is skipped without a reward.
                onEarnedReward?.Invoke();
                imgKnifeLock.SetActive(false);
                // This string value is what the saved unlock state holds for this knife.
                PlayerPrefs.SetString("Knife4", "Unlock");

            }, delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Log("Rewarded onCloseAd " + tapsellPlusAdModel.zoneId);
                // Nulling the model first makes clicks during the reload return early instead of
                // reusing the spent responseId.
                rewardedAdModel = null;
                isLoadedRewarded = false;
                RequestRewarded();
            }, delegate (TapsellPlusErrorModel error)
            {
                Log("Rewarded onError " + error.errorMessage);
            });
        }
        catch (Exception ex)
        {
            Log("ShowRewarded Error: " + ex.Message);
        }
    }

    public void ShowBanner(int horizontalGravirty, int verticalGravity)
    {
        // A banner can be requested only while no request is pending and none has loaded. A
        // previous model, if present, is destroyed first so its banner is removed before a new one
        // is requested.
        if (!isLoadedBanner && !isLoadingBanner)
        {
            if (bannerAdModel != null)
            {
                TapsellPlus.DestroyStandardBannerAd(bannerAdModel.responseId);
            }
            RequestBanner(horizontalGravirty, verticalGravity);
        }
    }

    public void ShowBanner(bool active)
    {
        // Does nothing when no banner has loaded. Otherwise it toggles the visibility of the
        // banner already shown by RequestBanner.
        if (bannerAdModel != null)
        {
            if (active)
            {
                TapsellPlus.DisplayStandardBannerAd();
            }
            else
            {
                TapsellPlus.HideStandardBannerAd();
            }
        }
    }

    /// <summary>
    /// Delays an action by the given number of seconds of scaled game time. It is the shared retry
    /// helper for all three request methods.
    /// </summary>
    private IEnumerator Lunch(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }

    /// <summary>
    /// Every log call in this class ends here and produces no output.
    /// </summary>
    private void Log(string message)
    {
    }
}
