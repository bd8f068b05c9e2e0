/*
 * Drives the ads managers through the example scene and checks their effects: saved knife unlocks,
 * skip-level flags, banner placement, and error logs and retries. Each test starts a fresh scene,
 * presses buttons by name and reads the captured console, where the Tapsell stub prints each
 * watched ad and banner change. Two tests set fields on the ads manager before Start so that the
 * key or the zones fail.
 */
using UnityEngine;
using Xunit;

// The ads managers' jobs, played through the example's scene.
public class AdsTests : GameTest
{
    [Fact]
    public void WatchingTheAdUnlocksTheChosenKnife()
    {
        Launch();
        // Knife 4 starts locked, so choosing it opens the ad question and records knife 4 as the
        // one the ad is for.
        Act("btnPlay", "btnKhnifeSelectionInLP1", "btnChooseKnife[4]");
        Printed();
        Act("btnGoShop");
        string printed = Printed();
        Assert.Contains("watched", printed);
        Assert.Equal("Unlock", PlayerPrefs.GetString("Knife4"));
        Assert.Equal("Lock", PlayerPrefs.GetString("Knife2"));
        Assert.False(Shown("CanvasAdQuestion"));
        Assert.False(Shown("imgKnifeLock[4]"));
        Assert.True(Shown("imgKnifeLock[2]"));
        Assert.Contains("Rewarded onCloseAd", printed);
        // Cutting at the last line that starts with "[" (the timed show and hide lines) checks
        // that the last thing logged before it is a new rewarded ad loading, so another ad is
        // ready once the first closes.
        Assert.EndsWith("Rewarded Loaded successfully", printed.Substring(0, printed.LastIndexOf("\n[")).TrimEnd());
        Act("btnChooseKnife[4]");
        Assert.Equal(4, PlayerPrefs.GetInt("UsingKnife"));
    }

    [Fact]
    public void AdNoteHidesWhenEveryKnifeIsUnlocked()
    {
        Launch();
        // Knives 2 to 5 are unlocked by hand, so 6 is the only knife still locked and the note
        // still shows.
        for (int knife = 2; knife <= 5; knife++) PlayerPrefs.SetString("Knife" + knife, "Unlock");
        Act("btnPlay", "btnKhnifeSelectionInLP1", "btnChooseKnife[6]");
        Assert.True(Shown("txtAdNote"));
        Act("btnGoShop", "btnChooseKnife[1]");
        Assert.False(Shown("txtAdNote"));
    }

    [Fact]
    public void SkipALostLevelByTheInterstitial()
    {
        Launch();
        // Level 1's saved answer is Real, so answering cake loses and brings up the skip-by-ad
        // button.
        Act("btnPlay", "btnLevels[1]", "btnCake");
        Printed();
        Act("btnSkipLevelByWatchAd");
        Assert.Contains("Intersitial onOpenAd YOUR_INTERSTITIAL_ZONE_ID", Printed());
        // The flag marks that an ad paid for this skip, and moving on to level 2 clears it and
        // shows the button again.
        Assert.Equal(1, PlayerPrefs.GetInt("AdUsedForSkipLevel"));
        Assert.False(Shown("btnSkipLevelByWatchAd"));
        Act("btnNextLevelByAd");
        Assert.Equal("2 سطح ", Text("txtLevelName"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdUsedForSkipLevel"));
        Assert.True(Shown("btnSkipLevelByWatchAd"));
    }

    [Fact]
    public void BannerIsRequestedShownHiddenAndShownAgain()
    {
        Launch();
        Printed();
        Act("bannerBtn");
        string printed = Printed();
        // The backreference \1 makes the shown line name the same response id that was placed at
        // gravity (2, 5).
        Assert.Matches(@"banner (\d+) \(zone YOUR_BANNER_ZONE_ID\) at gravity \(2, 5\)\n(.*\n)*banner \1 shown", printed);
        Assert.Contains("DisplayBanner onOpenAd: YOUR_BANNER_ZONE_ID", printed);
        // ShowBanner is called directly, and ^ checks that the hide or show line is the first
        // thing printed.
        scene.ads.ShowBanner(false);
        Assert.Matches(@"^banner \d+ hidden", Printed());
        scene.ads.ShowBanner(true);
        Assert.Matches(@"^banner \d+ shown", Printed());
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    public void EachKnifesOwnAdUnlocksIt(int knife)
    {
        Launch();
        Act("rewardedBtnKinfe" + knife);
        Assert.Equal("Unlock", PlayerPrefs.GetString("Knife" + knife));
        Assert.False(Shown("imgKnifeLock[" + knife + "]"));
        for (int other = 2; other <= 6; other++)
            if (other != knife) Assert.Equal("Lock", PlayerPrefs.GetString("Knife" + other));
        // A second press still watches an ad, so a new one was loaded after the first was used up,
        // since the stub drops an ad once it is shown.
        Act("rewardedBtnKinfe" + knife);
        Assert.Contains("watched", Printed());
    }

    [Fact]
    public void EmptyKeyLogsTheInitErrorAndNoAdShows()
    {
        scene = new Scene();
        // Scene.Set changes the ads manager's field before Start, so initializing gets an empty
        // key and the stub reports an error.
        Scene.Set(scene.ads, "TapsellKey", "");
        scene.Start();
        Act("btnPlay", "btnKhnifeSelectionInLP1", "btnChooseKnife[2]", "btnGoShop");
        string printed = Printed();
        Assert.Contains("log: Error in initializing TapsellPlus: the Tapsell key is empty", printed);
        Assert.Contains("log: ShowRewarded -> Rewarded is null", printed);
        Assert.DoesNotContain("watched", printed);
        Assert.Equal("Lock", PlayerPrefs.GetString("Knife2"));
        Assert.True(Shown("CanvasAdQuestion"));
    }

    [Fact]
    public void FailedRequestsAreRetriedEverySecondFiveTimesThenGivenUp()
    {
        scene = new Scene();
        // Empty zone ids make every request in the stub fail at once, for all three ad kinds.
        Scene.Set(scene.ads, "rewardedZoneID", "");
        Scene.Set(scene.ads, "intersitialZoneID", "");
        Scene.Set(scene.ads, "bannerZoneID", "");
        scene.Start();
        Act("bannerBtn", "btnPlay", "btnLevels[1]", "btnCake", "btnSkipLevelByWatchAd");
        string printed = Printed();
        // Six errors per kind are the first request plus five retries, and no sixth retry is made.
        Assert.Equal(6, Count(printed, "log: RequestRewarded Error"));
        Assert.Equal(6, Count(printed, "log: RequestInterstitial Error"));
        Assert.Equal(6, Count(printed, "log: RequestBanner Error"));
        Assert.Contains("failded: Rewarded requested for 5 times", printed);
        Assert.DoesNotContain("requested for 6 times", printed);
        Assert.Contains("log: ShowIntersitial -> Intersitial is null", printed);
        Assert.Equal(0, PlayerPrefs.GetInt("AdUsedForSkipLevel"));
        // Five retries a second apart move the engine clock to at least 5 seconds.
        Assert.True(Engine.time >= 5);
        Assert.True(Engine.Idle);
    }
}
