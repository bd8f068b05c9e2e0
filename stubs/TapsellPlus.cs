// Stand-in for the Tapsell Plus ad SDK: not Tapsell, only the calls the game's ads managers make.
// It serves no real ads: each call answers at once, and what an ad would show is printed.
using System;
using System.Collections.Generic;

namespace TapsellPlusSDK
{
    public class TapsellPlusAdModel
    {
        public string responseId;
        public string zoneId;
    }

    public class TapsellPlusRequestError
    {
        public string message;
    }

    public class TapsellPlusErrorModel
    {
        public string errorMessage;
    }

    public class TapsellPlusAdNetworkError
    {
        public string errorMessage;
        public override string ToString() => errorMessage;
    }

    public static class TapsellPlus
    {
        private static int lastResponseId;
        private static readonly Dictionary<string, TapsellPlusAdModel> unshown = new Dictionary<string, TapsellPlusAdModel>();
        private static readonly Dictionary<string, TapsellPlusAdModel> banners = new Dictionary<string, TapsellPlusAdModel>();
        private static string shownBanner;

        public static void Initialize(string key, Action<string> onSuccess, Action<TapsellPlusAdNetworkError> onError)
        {
            if (string.IsNullOrEmpty(key)) onError(new TapsellPlusAdNetworkError { errorMessage = "the Tapsell key is empty" });
            else onSuccess("TapsellPlus");
        }

        /// <summary>
        /// Consent is dropped in this stub, while the real Tapsell Plus call passes the user's GDPR
        /// consent on to its ad networks.
        /// </summary>
        public static void SetGdprConsent(bool isGdprAccepted) { }

        public static void RequestRewardedVideoAd(string zoneId, Action<TapsellPlusAdModel> onSuccess, Action<TapsellPlusRequestError> onError)
        {
            Request(zoneId, unshown, onSuccess, onError);
        }

        public static void RequestStandardBannerAd(string zoneId, int bannerType, Action<TapsellPlusAdModel> onSuccess, Action<TapsellPlusRequestError> onError)
        {
            Request(zoneId, banners, onSuccess, onError);
        }

        private static void Request(string zoneId, Dictionary<string, TapsellPlusAdModel> into, Action<TapsellPlusAdModel> onSuccess, Action<TapsellPlusRequestError> onError)
        {
            if (string.IsNullOrEmpty(zoneId))
            {
                onError(new TapsellPlusRequestError { message = "no ad for an empty zone id" });
                return;
            }
            var ad = new TapsellPlusAdModel { responseId = (++lastResponseId).ToString(), zoneId = zoneId };
            into[ad.responseId] = ad;
            onSuccess(ad);
        }

        // An ad handed out and not shown yet is watched to its end, then used up.
        public static void ShowRewardedVideoAd(string responseId, Action<TapsellPlusAdModel> onOpen, Action<TapsellPlusAdModel> onReward, Action<TapsellPlusAdModel> onClose, Action<TapsellPlusErrorModel> onError)
        {
            if (responseId == null || !unshown.Remove(responseId, out var ad))
            {
                onError(new TapsellPlusErrorModel { errorMessage = "no loaded ad with response id " + responseId });
                return;
            }
            Console.WriteLine("ad " + ad.responseId + " (zone " + ad.zoneId + ") watched");
            onOpen(ad);
            onReward(ad);
            onClose(ad);
        }

        public static void ShowStandardBannerAd(string responseId, int horizontalGravity, int verticalGravity, Action<TapsellPlusAdModel> onOpen, Action<TapsellPlusErrorModel> onError)
        {
            if (responseId == null || !banners.TryGetValue(responseId, out var ad))
            {
                onError(new TapsellPlusErrorModel { errorMessage = "no banner with response id " + responseId });
                return;
            }
            shownBanner = responseId;
            Console.WriteLine("banner " + responseId + " (zone " + ad.zoneId + ") at gravity (" + horizontalGravity + ", " + verticalGravity + ")");
            onOpen(ad);
        }

        public static void DisplayStandardBannerAd() { Console.WriteLine("banner " + shownBanner + " shown"); }
        public static void HideStandardBannerAd() { Console.WriteLine("banner " + shownBanner + " hidden"); }

        public static void DestroyStandardBannerAd(string responseId)
        {
            banners.Remove(responseId);
            Console.WriteLine("banner " + responseId + " destroyed");
        }
    }
}
