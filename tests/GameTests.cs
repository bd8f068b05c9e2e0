/*
 * Plays the menu, levels pages, levels, knife page, settings and exit page through the example
 * scene, and checks saved PlayerPrefs, which objects are shown, sprites and printed lines. Each
 * test launches a fresh scene and presses buttons and keys by name. Some tests set PlayerPrefs
 * between steps to reach a state such as a later last level. Printed lines checked include sound
 * play and pause lines, vibrate lines, and timed lines that list the objects shown (+) and hidden
 * (-).
 */
using UnityEngine;
using Xunit;

// The jobs of Cake.cs, played through the example's scene.
public class GameTests : GameTest
{
    /// <summary>
    /// Each canvas holds twenty levels; ShownOf on this list tells which page, if any, is open.
    /// </summary>
    private static readonly string[] LevelPages = { "CanvasLevels1to20", "Canvaslevels21to40", "Canvaslevels41to60" };

    [Fact]
    public void FirstLaunchSavesTheDefaultsAndShowsTheMenu()
    {
        // PlayerPrefs start empty, so this first launch writes the defaults: last level 1, sound
        // and music on, and only knife 1 unlocked and in use.
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal("On", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal("On", PlayerPrefs.GetString("MusicStatus"));
        Assert.Equal("Unlock", PlayerPrefs.GetString("Knife1"));
        for (int knife = 2; knife <= 6; knife++) Assert.Equal("Lock", PlayerPrefs.GetString("Knife" + knife));
        Assert.Equal(1, PlayerPrefs.GetInt("UsingKnife"));
        Assert.Equal("YES", PlayerPrefs.GetString("NoFirstTime"));
        Assert.Equal("Real", PlayerPrefs.GetString("AnswerInLevel1"));
        Assert.Equal("Real", PlayerPrefs.GetString("AnswerInLevel40"));
        // All sixty lock images show at launch, level 1's included; once a levels page opens, the
        // reached ones are hidden, as the levels page test checks.
        for (int level = 1; level <= 60; level++) Assert.True(Shown("imgLocks[" + level + "]"));
        string printed = Printed();
        Assert.Contains("sound MusicAudio: play", printed);
        Assert.DoesNotContain("pause", printed);
        // The timed lines show a splash: at 0 s the respect canvas shows and the menu hides, and
        // at 3 s they swap back.
        Assert.Contains("[0.00s] +CanvasRespect -CanvasAboutUs -CanvasMenu", printed);
        Assert.Contains("[3.00s] -CanvasRespect +CanvasAboutUs +CanvasMenu", printed);
        Assert.True(Shown("CanvasMenu") && Shown("CanvasHeader"));
    }

    [Fact]
    public void LaterLaunchKeepsWhatWasSavedAndPausesMusicWhenOff()
    {
        Launch();
        // Values changed after the first launch must survive the second, which starts a new scene
        // over the same PlayerPrefs.
        PlayerPrefs.SetInt("LastLevel", 7);
        PlayerPrefs.SetString("Knife3", "Unlock");
        PlayerPrefs.SetString("MusicStatus", "Off");
        Printed();
        Launch();
        Assert.Equal(7, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal("Unlock", PlayerPrefs.GetString("Knife3"));
        // With music saved Off, the launch starts the music and then pauses it at once.
        Assert.Contains("sound MusicAudio: play\nsound MusicAudio: pause", Printed());
    }

    [Fact]
    public void LevelsPagesOpenOnTheLastLevelReachedAndPage()
    {
        Launch();
        // With LastLevel 1 the first page opens, with level 1 unlocked and level 2 locked.
        Act("btnPlay");
        Assert.Equal(new[] { "CanvasLevels1to20" }, ShownOf(LevelPages));
        Assert.False(Shown("imgLocks[1]"));
        Assert.True(Shown("imgLocks[2]"));
        // The Next and Previous buttons move one page at a time with exactly one page shown, and
        // closing from page 1 brings back the header.
        Act("btnNextLevelsInPage1");
        Assert.Equal(new[] { "Canvaslevels21to40" }, ShownOf(LevelPages));
        Act("btnNextLevelsInPage2");
        Assert.Equal(new[] { "Canvaslevels41to60" }, ShownOf(LevelPages));
        Act("btnPreviousLevelsInPage3");
        Assert.Equal(new[] { "Canvaslevels21to40" }, ShownOf(LevelPages));
        Act("btnPreviousLevelsInPage2", "btnCloseLevels1to20");
        Assert.Empty(ShownOf(LevelPages));
        Assert.True(Shown("CanvasHeader"));

        // The page that opens is the one holding LastLevel: 25 opens 21 to 40, with 25 unlocked
        // and 26 locked, and 45 opens the last page.
        PlayerPrefs.SetInt("LastLevel", 25);
        Act("btnPlay");
        Assert.Equal(new[] { "Canvaslevels21to40" }, ShownOf(LevelPages));
        Assert.False(Shown("imgLocks[25]"));
        Assert.True(Shown("imgLocks[26]"));
        Act("btnCloseLevels21to40");
        PlayerPrefs.SetInt("LastLevel", 45);
        Act("btnPlay");
        Assert.Equal(new[] { "Canvaslevels41to60" }, ShownOf(LevelPages));
        Act("btnCloseLevels41to60");
        Assert.True(Shown("CanvasHeader"));
        Assert.Empty(ShownOf(LevelPages));
    }

    [Fact]
    public void UnlockedLevelStartsWithItsObjectAndKnifeThenTheAnswerButtons()
    {
        Launch();
        // With level 1 unlocked, the game canvas opens showing the level name and the sprites for
        // level 1's object and knife 1.
        Act("btnPlay", "btnLevels[1]");
        Assert.True(Shown("CanvasGame"));
        Assert.False(Shown("CanvasLevels1to20"));
        Assert.Equal("1 سطح ", Text("txtLevelName"));
        Assert.Equal("imageIntactObject[1]", Sprite("imgObject"));
        Assert.Equal("imageKnifeInUse[1]", Sprite("imgKnife"));
        Assert.Contains("+CanvasSubtitle +txtSubtitleQuiz", Printed());
        Assert.True(Clickable("btnReal") && Clickable("btnCake") && Clickable("btnMenuInGame"));
    }

    [Fact]
    public void LockedLevelPlaysTheLockAnimationAndStaysOnThePage()
    {
        Launch();
        // Level 2 is past LastLevel 1, so the lock sound plays and the page stays, and the button
        // is left clickable at scale 1 after its animation.
        Act("btnPlay", "btnLevels[2]");
        Assert.Contains("sound LockedFx: play", Printed());
        Assert.False(Shown("CanvasGame"));
        Assert.True(Shown("CanvasLevels1to20"));
        Assert.True(Clickable("btnLevels[2]"));
        Assert.Equal(1f, scene["btnLevels[2]"].transform.localScale.x);
    }

    [Fact]
    public void RightRealAnswerWinsAndUnlocksTheNextLevel()
    {
        Launch();
        // Level 1's answer is Real, so btnReal wins, and playing the last level reached moves
        // LastLevel from 1 to 2.
        Act("btnPlay", "btnLevels[1]", "btnReal");
        Assert.True(Shown("CanvasWinner"));
        Assert.False(Shown("CanvasLooser"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal("Real", PlayerPrefs.GetString("AnswerInLevel1"));

        // Winning an earlier level while LastLevel is 30 leaves it unchanged; only a win on the
        // last level reached advances it.
        PlayerPrefs.SetInt("LastLevel", 30);
        Act("btnReturnToMenuFromWinner", "btnLevels[1]", "btnReal");
        Assert.True(Shown("CanvasWinner"));
        Assert.Equal(30, PlayerPrefs.GetInt("LastLevel"));
    }

    [Fact]
    public void SavedCakeAnswerIsKeptAndAnsweringCakeWins()
    {
        Launch();
        // Level 5 becomes reached with Cake as its answer, so btnCake wins, LastLevel moves to 6
        // and the answer stays Cake.
        PlayerPrefs.SetInt("LastLevel", 5);
        PlayerPrefs.SetString("AnswerInLevel5", "Cake");
        Act("btnPlay", "btnLevels[5]", "btnCake");
        Assert.True(Shown("CanvasWinner"));
        Assert.Equal(6, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal("Cake", PlayerPrefs.GetString("AnswerInLevel5"));

        PlayerPrefs.SetInt("LastLevel", 30);
        Act("btnReturnToMenuFromWinner", "btnLevels[5]", "btnCake");
        Assert.True(Shown("CanvasWinner"));
        Assert.Equal(30, PlayerPrefs.GetInt("LastLevel"));
    }

    [Fact]
    public void WrongAnswersVibrateAndLose()
    {
        Launch();
        Act("btnPlay", "btnLevels[1]");
        Printed();
        // A wrong answer prints vibrate twice, shows the loser canvas with the skip-by-ad button,
        // and leaves LastLevel at 1.
        Act("btnCake");
        Assert.Equal(2, Count(Printed(), "vibrate"));
        Assert.True(Shown("CanvasLooser"));
        Assert.True(Shown("btnSkipLevelByWatchAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastLevel"));

        // Switching level 1's answer to Cake makes btnReal the wrong one, with the same two
        // vibrations.
        PlayerPrefs.SetString("AnswerInLevel1", "Cake");
        Act("btnReturnToMenuFromLooser", "btnLevels[1]", "btnReal");
        Assert.Equal(2, Count(Printed(), "vibrate"));
        Assert.True(Shown("CanvasLooser"));
    }

    [Fact]
    public void LevelSixtyIsRealAndEndsOnTheFinalWinScreen()
    {
        // NoFirstTime is already YES before launch, yet the launch still sets level 60's answer
        // back to Real.
        PlayerPrefs.SetString("NoFirstTime", "YES");
        PlayerPrefs.SetInt("UsingKnife", 1);
        PlayerPrefs.SetInt("LastLevel", 60);
        PlayerPrefs.SetString("AnswerInLevel60", "Cake");
        Launch();
        Assert.Equal("Real", PlayerPrefs.GetString("AnswerInLevel60"));
        // Two Next presses reach the page holding level 60, which is open because LastLevel is 60.
        Act("btnPlay", "btnNextLevelsInPage1", "btnNextLevelsInPage2", "btnLevels[60]", "btnCake");
        Assert.True(Shown("CanvasLooser"));
        // Losing the last level gives no skip-by-ad button; winning it shows the final win canvas
        // instead of the usual one and keeps LastLevel at 60.
        Assert.False(Shown("btnSkipLevelByWatchAd"));
        Act("btnRestartLevel", "btnReal");
        Assert.True(Shown("CanvasWinFinalLevel"));
        Assert.False(Shown("CanvasWinner"));
        Assert.Equal(60, PlayerPrefs.GetInt("LastLevel"));
        Act("btnReturnToMenuFromWinFinalLevel");
        Assert.False(Shown("CanvasGame"));
        Assert.Single(ShownOf(LevelPages));
    }

    [Fact]
    public void NextLevelStartsTheNextOneAndReturnGoesToTheLevelsPage()
    {
        Launch();
        // Next after a win on level 1 starts level 2 and hides the winner canvas.
        Act("btnPlay", "btnLevels[1]", "btnReal", "btnNextLevel");
        Assert.Equal("2 سطح ", Text("txtLevelName"));
        Assert.False(Shown("CanvasWinner"));
        Assert.True(Clickable("btnReal"));
        // Returning from a win or a loss goes back to the levels page, where level 2's lock is now
        // hidden because LastLevel is 2.
        Act("btnReturnToMenuFromWinner");
        Assert.Equal(new[] { "CanvasLevels1to20" }, ShownOf(LevelPages));
        Assert.False(Shown("CanvasGame"));
        Assert.False(Shown("imgLocks[2]"));

        Act("btnLevels[1]", "btnCake", "btnReturnToMenuFromLooser");
        Assert.Equal(new[] { "CanvasLevels1to20" }, ShownOf(LevelPages));
        Assert.False(Shown("CanvasGame"));

        // Next after replaying level 1 with LastLevel 30 still starts level 2 and keeps LastLevel
        // at 30.
        PlayerPrefs.SetInt("LastLevel", 30);
        Act("btnLevels[1]", "btnReal", "btnNextLevel");
        Assert.Equal("2 سطح ", Text("txtLevelName"));
        Assert.Equal(30, PlayerPrefs.GetInt("LastLevel"));
    }

    [Fact]
    public void RestartAfterALossPlaysTheLevelAgain()
    {
        Launch();
        // Restart reopens level 1 with the loser canvas hidden and all three buttons clickable
        // again.
        Act("btnPlay", "btnLevels[1]", "btnCake", "btnRestartLevel");
        Assert.False(Shown("CanvasLooser"));
        Assert.Equal("1 سطح ", Text("txtLevelName"));
        Assert.True(Clickable("btnReal") && Clickable("btnCake") && Clickable("btnMenuInGame"));
        Act("btnMenuInGame");
        Assert.True(Shown("CanvasReturnToMenu"));
        Act("btnStayInGamePage", "btnReal");
        Assert.True(Shown("CanvasWinner"));
    }

    [Fact]
    public void InGameMenuAsksThenStaysOrReturnsToTheLevelsPage()
    {
        Launch();
        // The in-game menu hides both answer buttons; staying makes them clickable again, and
        // leaving goes back to the levels page.
        Act("btnPlay", "btnLevels[1]", "btnMenuInGame");
        Assert.True(Shown("CanvasReturnToMenu"));
        Assert.False(Shown("btnReal") || Shown("btnCake"));
        Act("btnStayInGamePage");
        Assert.False(Shown("CanvasReturnToMenu"));
        Assert.True(Clickable("btnReal") && Clickable("btnCake"));
        Act("btnMenuInGame", "btnReturnToMenu");
        Assert.False(Shown("CanvasGame"));
        Assert.Equal(new[] { "CanvasLevels1to20" }, ShownOf(LevelPages));
    }

    [Fact]
    public void KnifePageMarksTheKnifeInUseAndAnUnlockedKnifeIsChosen()
    {
        Launch();
        // Knife 3 is unlocked by hand, so the page shows knife 1 as selected, knife 3 as available
        // with no lock, and knife 2 locked.
        PlayerPrefs.SetString("Knife3", "Unlock");
        Act("btnPlay", "btnKhnifeSelectionInLP1");
        Assert.True(Shown("CanvasKnifeSelection"));
        Assert.False(Shown("CanvasLevels1to20"));
        Assert.Equal("imageKnifeSelected[1]", Sprite("btnChooseKnife[1]"));
        Assert.Equal("imageKnifeAvailable[3]", Sprite("btnChooseKnife[3]"));
        Assert.False(Shown("imgKnifeLock[3]"));
        Assert.True(Shown("imgKnifeLock[2]"));
        // Choosing an unlocked knife swaps the two sprites and saves UsingKnife 3, and the next
        // level's knife sprite then uses it.
        Act("btnChooseKnife[3]");
        Assert.Equal(3, PlayerPrefs.GetInt("UsingKnife"));
        Assert.Equal("imageKnifeSelected[3]", Sprite("btnChooseKnife[3]"));
        Assert.Equal("imageKnifeAvailable[1]", Sprite("btnChooseKnife[1]"));
        Act("btnCloseKnifeSelection");
        Assert.Equal(new[] { "CanvasLevels1to20" }, ShownOf(LevelPages));
        Assert.False(Shown("CanvasKnifeSelection"));
        Act("btnLevels[1]");
        Assert.Equal("imageKnifeInUse[3]", Sprite("imgKnife"));
    }

    [Fact]
    public void LockedKnifeAsksForAnAdAndCancelCloses()
    {
        Launch();
        PlayerPrefs.SetInt("LastLevel", 25);
        // Choosing locked knife 4 records it in KnifeChosenForAd and opens the ad question, but
        // leaves knife 1 in use.
        Act("btnPlay", "btnKhnifeSelectionInLP2", "btnChooseKnife[4]");
        Assert.True(Shown("CanvasAdQuestion"));
        Assert.Equal(4, PlayerPrefs.GetInt("KnifeChosenForAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("UsingKnife"));
        Act("btnCancleWatchAd");
        Assert.False(Shown("CanvasAdQuestion"));
        // Closing the knife page opens the levels page holding LastLevel: 21 to 40 for 25, and 41
        // to 60 for 45.
        Act("btnCloseKnifeSelection");
        Assert.Equal(new[] { "Canvaslevels21to40" }, ShownOf(LevelPages));

        PlayerPrefs.SetInt("LastLevel", 45);
        Act("btnCloseLevels21to40", "btnPlay", "btnKhnifeSelectionInLP3", "btnCloseKnifeSelection");
        Assert.Equal(new[] { "Canvaslevels41to60" }, ShownOf(LevelPages));
    }

    [Fact]
    public void SettingsShowAndSaveSoundAndMusic()
    {
        Launch();
        // Each setting shows the button that switches it the other way, so while both are on the
        // Off buttons show.
        Act("btnGoSettingPage");
        Assert.True(Shown("CanvasSettingPage"));
        Assert.True(Shown("btnSoundOff") && !Shown("btnSoundOn") && Shown("btnMusicOff") && !Shown("btnMusicOn"));
        Printed();
        // Turning sound off silences effect sounds, even the clicks of these buttons; turning
        // music off pauses the music.
        Act("btnSoundOff", "btnMusicOff");
        Assert.Equal("Off", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal("Off", PlayerPrefs.GetString("MusicStatus"));
        string printed = Printed();
        Assert.Contains("sound MusicAudio: pause", printed);
        Assert.DoesNotContain("sound ClickFx", printed);
        Act("btnCloseSettingPage");
        Assert.False(Shown("CanvasSettingPage"));
        Assert.True(Shown("CanvasHeader"));
        // With sound off, the lock and the loss play no effect sounds.
        Act("btnPlay", "btnLevels[2]", "btnLevels[1]", "btnCake");
        Assert.DoesNotContain("Fx: play", Printed());

        Act("btnReturnToMenuFromLooser", "btnCloseLevels1to20", "btnGoSettingPage");
        Assert.True(Shown("btnSoundOn") && !Shown("btnSoundOff") && Shown("btnMusicOn") && !Shown("btnMusicOff"));
        // Turning both back on unpauses the music and saves On.
        Act("btnMusicOn", "btnSoundOn");
        Assert.Contains("sound MusicAudio: unpause", Printed());
        Assert.Equal("On", PlayerPrefs.GetString("MusicStatus"));
        Assert.Equal("On", PlayerPrefs.GetString("SoundStatus"));
    }

    [Fact]
    public void ExitPageStaysWhereItCameFromOrQuits()
    {
        Launch();
        // The exit page hides the header; staying returns to the screen it was opened from, the
        // menu or the settings page.
        Act("btnGoExitPageFromMenuPage");
        Assert.True(Shown("CanvasExitPage"));
        Assert.False(Shown("CanvasHeader"));
        Act("btnStayGame");
        Assert.False(Shown("CanvasExitPage"));
        Assert.True(Shown("CanvasHeader"));
        Act("btnGoSettingPage", "btnGoexitPageFromSettingPage");
        Assert.True(Shown("CanvasExitPage"));
        Assert.False(Shown("CanvasSettingPage"));
        Act("btnStayGame");
        Assert.True(Shown("CanvasSettingPage"));
        Assert.False(Engine.quit);
        // Exit sets Engine.quit, which ends the read loop in Program.Main, and prints quit.
        Act("btnGoexitPageFromSettingPage", "btnExitGame");
        Assert.True(Engine.quit);
        Assert.Contains("quit", Printed());
    }

    [Fact]
    public void BackKeyStepsBackOnEachScreen()
    {
        Launch();
        // On the menu, Escape opens the exit page and a second Escape closes it.
        Act("Escape");
        Assert.True(Shown("CanvasExitPage"));
        Act("Escape");
        Assert.False(Shown("CanvasExitPage"));
        // On any levels page, Escape closes the levels screen outright instead of going to the
        // previous page, and Return does the same on page 3.
        Act("btnPlay", "Escape");
        Assert.Empty(ShownOf(LevelPages));
        Act("btnPlay", "btnNextLevelsInPage1", "Escape");
        Assert.Empty(ShownOf(LevelPages));
        Act("btnPlay", "btnNextLevelsInPage1", "btnNextLevelsInPage2", "Return");
        Assert.Empty(ShownOf(LevelPages));
        // Escape from the knife page goes back to levels page 1, and from settings back to the
        // menu header.
        Act("btnPlay", "btnKhnifeSelectionInLP1", "Escape");
        Assert.False(Shown("CanvasKnifeSelection"));
        Assert.True(Shown("CanvasLevels1to20"));
        Act("Escape", "btnGoSettingPage", "Escape");
        Assert.False(Shown("CanvasSettingPage"));
        Assert.True(Shown("CanvasHeader"));

        // In a level, Escape opens the return-to-menu question and a second Escape closes it;
        // after a win or a loss, Escape leaves the game for the levels page.
        Act("btnPlay", "btnLevels[1]", "Escape");
        Assert.True(Shown("CanvasReturnToMenu"));
        Act("Escape");
        Assert.False(Shown("CanvasReturnToMenu"));
        Act("btnReal", "Escape");
        Assert.False(Shown("CanvasGame"));
        Assert.True(Shown("CanvasLevels1to20"));
        Act("btnLevels[1]", "btnCake", "Escape");
        Assert.False(Shown("CanvasGame"));
        Assert.True(Shown("CanvasLevels1to20"));
    }

    [Fact]
    public void WhoIAmButtonsOpenTheMyketPage()
    {
        // btnWhoIAmInMenu and btnWhoIAmInGame each open the same link, so it is counted twice.
        Launch();
        Act("btnWhoIAmInMenu", "btnWhoIAmInGame");
        Assert.Equal(2, Count(Printed(), "open URL https://myket.ir/app/com.DalmeBex.WhoIAm"));
    }
}
