/*
 * Runs the whole single-scene game from one MonoBehaviour: the splash, main menu, three pages of
 * level buttons, knife selection, settings, exit dialog and the round where the player decides
 * whether the shown object is real or a cake. Navigation works only by toggling canvases with
 * SetActive, and Update maps the Android back key to the matching close method by testing which
 * canvases are active. Progress and options live in PlayerPrefs (LastLevel, UsingKnife, Knife1 to
 * Knife6, SoundStatus, MusicStatus, AnswerInLevelN, AdUsedForSkipLevel); Start seeds them on first
 * launch, and many methods reread them instead of caching. A round goes GoLevel or RestartLevel,
 * then an entry coroutine, then ChooseReal or ChooseCake, whose coroutine animates the verdict and
 * opens the winner, loser or final-win canvas. Every animation places elements at offsets from
 * rest positions that Start records, so that capture has to happen before any coroutine moves
 * them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every screen, button, sound and sprite is an Inspector reference; which of these GameObjects are
/// active at a given moment is the navigation state that Update and the open and close methods read
/// and change.
/// </summary>
public class Cake : MonoBehaviour
{
  // مدیریت کردن صحنه های لول-ها 

  private int CurrentLevel; // نگهداری لول بازی جاری

  /// <summary>
  /// Highest level number. The answer coroutines treat reaching it specially (final-win canvas,
  /// hidden skip button), and the per-level arrays must have an entry at every index from 1 up to
  /// this value.
  /// </summary>
  private int NumberOfLevels = 60;

  // صحنه هایی که در منوی بازی قابل دسترس هست 
  public GameObject[] btnLevels = new GameObject[61];

  /// <summary>
  /// Lock overlay per level. Start shows all of them; GoLevelsPage and ReturnToMenu hide
  /// 1..LastLevel. Nothing here shows one again, which matches LastLevel only ever being raised
  /// through Math.Max.
  /// </summary>
  public GameObject[] imgLocks = new GameObject[61];

  /// <summary>
  /// Splash canvas shown by the Respect coroutine at startup.
  /// </summary>
  public GameObject CanvasRespect;
  public GameObject CanvasAboutUs;
  public GameObject CanvasMenu;
  /// <summary>
  /// Main menu header. Update treats "header on with no page, dialog or game canvas open" as the
  /// main menu. GoLevel turns it on during play as well, which is why every in-game test in Update
  /// also checks CanvasGame.
  /// </summary>
  public GameObject CanvasHeader;
  /// <summary>
  /// Backdrop pair shown whenever a page covers the main menu and hidden when the header comes
  /// back; every open and close method toggles both together.
  /// </summary>
  public GameObject imgFakeMenuPage;
  public GameObject imgFakeMenuTitle;
  /// <summary>
  /// Only one of the three level pages is meant to be active at a time; the page navigation methods
  /// and Update's back-key tests both rely on that.
  /// </summary>
  public GameObject CanvasLevels1to20;
  public GameObject Canvaslevels21to40;
  public GameObject Canvaslevels41to60;
  public GameObject CanvasKnifeSelection;
  /// <summary>
  /// Dialog opened by ChooseKnife when a locked knife is tapped.
  /// </summary>
  public GameObject CanvasAdQuestion;
  /// <summary>
  /// Note shown on the knife page; it is hidden once all six KnifeStatus slots read "Unlock".
  /// </summary>
  public GameObject txtAdNote;
  public GameObject CanvasSettingPage;
  public GameObject CanvasExitPage;
  public GameObject btnPlay;
  public GameObject btnGoSettingPage;
  public GameObject btnGoExitPageFromMenuPage;
  public GameObject btnCloseLevels1to20;
  public GameObject btnKhnifeSelectionInLP1;
  public GameObject btnNextLevelsInPage1;
  public GameObject btnCloseLevels21to40;
  public GameObject btnKhnifeSelectionInLP2;
  public GameObject btnPreviousLevelsInPage2;
  public GameObject btnNextLevelsInPage2;
  public GameObject btnCloseLevels41to60;
  public GameObject btnKhnifeSelectionInLP3;
  public GameObject btnPreviousLevelsInPage3;
  public GameObject btnCloseKnifeSelection;
  /// <summary>
  /// Index is the knife number 1 to 6 and matches the "Knife"+n PlayerPrefs key and the knife
  /// sprite arrays; slot 0 is not used.
  /// </summary>
  public GameObject[] btnChooseKnife = new GameObject[7];
  public GameObject[] imgKnifeLock = new GameObject[7];
  public GameObject btnGoShop;
  public GameObject btnCancleWatchAd;
  public GameObject btnCloseSettingPage;
  /// <summary>
  /// Of each On/Off pair only one button is visible: the one that would change the current setting.
  /// </summary>
  public GameObject btnSoundOn;
  public GameObject btnSoundOff;
  public GameObject btnMusicOn;
  public GameObject btnMusicOff;
  public GameObject btnGoexitPageFromSettingPage;
  public GameObject btnExitGame;
  public GameObject btnStayGame;
  /// <summary>
  /// While this canvas is active, Update handles the back key as in-game and CanvasHeader is
  /// ignored.
  /// </summary>
  public GameObject CanvasGame;
  public GameObject CanvasFlag1;
  public GameObject CanvasFlag2;
  public GameObject CanvasReturnToMenu;
  /// <summary>
  /// Round-result canvases; GoLevel and RestartLevel hide all three before a new round starts.
  /// </summary>
  public GameObject CanvasWinner;
  public GameObject CanvasLooser;
  public GameObject CanvasWinFinalLevel;
  public GameObject txtLevelName;
  public GameObject btnMenuInGame;
  public GameObject imgObject;
  public GameObject imgKnife;
  /// <summary>
  /// Real-answer button; its rest position is captured in Start and it is slid in and out by the
  /// animations.
  /// </summary>
  public GameObject btnReal;
  /// <summary>
  /// Hand images animated for a Real pick (YES) and a Cake pick (NO); both start 400 units below
  /// rest.
  /// </summary>
  public GameObject imgHandYES;
  /// <summary>
  /// Cake-answer button; its rest position is stored in the btnFakePosition fields.
  /// </summary>
  public GameObject btnCake;
  public GameObject imgHandNO;
  public GameObject btnStayInGamePage;
  public GameObject btnReturnToMenu;
  public GameObject btnNextLevel;
  public GameObject btnReturnToMenuFromWinner;
  public GameObject btnRestartLevel;
  public GameObject btnReturnToMenuFromLooser;
  /// <summary>
  /// Shown again by GoLevel each round, but FixedUpdate hides it while AdUsedForSkipLevel is 1, and
  /// the losing coroutines hide it on the final level.
  /// </summary>
  public GameObject btnSkipLevelByWatchAd;
  public GameObject btnNextLevelByAd;
  public GameObject btnReturnToMenuFromWinFinalLevel;
  /// <summary>
  /// Subtitle panel shown together with exactly one of the txtSubtitle texts for about 1.5 seconds
  /// in each animation.
  /// </summary>
  public GameObject CanvasSubtitle;
  public GameObject txtSubtitleQuiz;
  public GameObject txtSubtitleCheckQuiz;
  public GameObject txtSubtitleRealTrue;
  public GameObject txtSubtitleRealFalse;
  public GameObject txtSubtitleCakeTrue;
  public GameObject txtSubtitleCakeFalse;

  /// <summary>
  /// Background music, started once in Start and afterwards only paused, resumed or turned down to
  /// half volume.
  /// </summary>
  public AudioSource MusicAudio;
  /// <summary>
  /// Effect sources are played only through the matching FxPlay helper, which checks SoundStatus
  /// first.
  /// </summary>
  public AudioSource ClickFx;
  public AudioSource LockedFx;
  public AudioSource ObjectCommingFx;
  public AudioSource KnifeThrowingFx;
  public AudioSource CorrectAnswerFx;
  public AudioSource WrongAnswerFx;
  public AudioSource QuizFx;
  public AudioSource CheckQuizFx;
  public AudioSource AnswerRealTrueFx;
  public AudioSource AnswerRealFalseFx;
  public AudioSource AnswerCakeTrueFx;
  public AudioSource AnswerCakeFalseFx;

  /// <summary>
  /// Per-level object sprites indexed by level number; the broken one replaces the intact one on
  /// the answers that cut the object.
  /// </summary>
  public Sprite[] imageIntactObject = new Sprite[61];
  public Sprite[] imageBrokenObject = new Sprite[61];
  /// <summary>
  /// Four sprite states per knife, indexed by knife number: Available and Selected on the knife
  /// page, InUse at rest during a round, InAction while cutting.
  /// </summary>
  public Sprite[] imageKnifeAvailable = new Sprite[7];
  public Sprite[] imageKnifeSelected = new Sprite[7];
  public Sprite[] imageKnifeInUse = new Sprite[7];
  public Sprite[] imageKnifeInAction = new Sprite[7];

  public GameObject btnWhoIAmInMenu;
  public GameObject btnWhoIAmInGame;

  /// <summary>
  /// Copies of Knife1..Knife6 PlayerPrefs values ("Unlock" or "Lock"). Slots 2 to 6 are refilled by
  /// FixedUpdate and the knife-page openers; slot 1 is filled only by ChooseKnife and is null
  /// before it first runs.
  /// </summary>
  private string[] KnifeStatus = new string[7];
  /// <summary>
  /// Rest positions captured in Start. Every animation writes positions as offsets from these, so
  /// editing the scene layout moves the animations too.
  /// </summary>
  private float btnRealPositionX;
  private float btnRealPositionY;
  private float btnFakePositionX;
  private float btnFakePositionY;
  private float HandYesPositonX;
  private float HandYesPositonY;
  private float HandNoPositonX;
  private float HandNoPositonY;
  private float ObjectPositionX;
  private float ObjectPositionY;
  private float KnifePositionX;
  private float KnifePositionY;
  /// <summary>
  /// Either "MenuPage" or "SettingPage", telling StayGame which screen to restore; reset to ""
  /// after each use.
  /// </summary>
  private string PageBeforeExitPage;
  /// <summary>
  /// Level page (1, 2 or 3) the knife page was opened from, so CloseKnifeSelection can reopen it; 0
  /// while the knife page is closed.
  /// </summary>
  private int LastLevelsPageBeforeKnifeSelection;
  /// <summary>
  /// Locked knife number the player last tapped, read by the btnGoShop listener; 0 means none
  /// pending.
  /// </summary>
  private int SampleForUnlocking;
  /// <summary>
  /// Correct answer for the current round, "Real" or "Cake", set by GoLevel or RestartLevel and
  /// compared by ChooseReal and ChooseCake.
  /// </summary>
  private string RealOrCake;
  /// <summary>
  /// Maps the Android back key to one step back. The tests run in a fixed order and the first match
  /// wins, so the more covering layers (exit dialog, level pages, knife page, settings, in-game
  /// dialogs) are each identified by what is and is not active. Example: with page 2 of the levels
  /// open, the header is off (GoLevelsPage hid it), so the menu test fails and CloseLevels21to40
  /// runs.
  /// </summary>
  void Update()
  {
    // ضربه زدن دکمه بازگشت در پلتفرم اندروید 
    if (Application.platform == RuntimePlatform.Android)
    {
      // Return is accepted along with Escape, so either key performs the same back step.
      if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
      {
        // Main menu with nothing over it: open the exit dialog, recording "MenuPage" as the screen
        // to come back to.
        if (CanvasHeader.activeSelf == true && CanvasExitPage.activeSelf == false && CanvasLevels1to20.activeSelf == false && Canvaslevels21to40.activeSelf == false && Canvaslevels41to60.activeSelf == false && CanvasKnifeSelection.activeSelf == false && CanvasSettingPage.activeSelf == false && CanvasGame.activeSelf == false)
        {
          GoExitPageFromMenuPage();
        }
        else
        {
          // Exit dialog open: StayGame goes back to the menu or the settings page, whichever
          // opened it.
          if (CanvasExitPage.activeSelf == true && CanvasLevels1to20.activeSelf == false && Canvaslevels21to40.activeSelf == false && Canvaslevels41to60.activeSelf == false && CanvasKnifeSelection.activeSelf == false && CanvasGame.activeSelf == false)
          {
            StayGame();
          }
          else
          {
            // Each level-page test requires the other two pages off, so exactly one close method
            // runs.
            if (CanvasLevels1to20.activeSelf == true && Canvaslevels21to40.activeSelf == false && Canvaslevels41to60.activeSelf == false  && CanvasKnifeSelection.activeSelf == false && CanvasGame.activeSelf == false)
            {
              CloseLevels1to20();
            }
            else
            {
              if (CanvasLevels1to20.activeSelf == false && Canvaslevels21to40.activeSelf == true && Canvaslevels41to60.activeSelf == false && CanvasKnifeSelection.activeSelf == false && CanvasGame.activeSelf == false)
              {
                CloseLevels21to40();
              }
              else
              {
                if (CanvasLevels1to20.activeSelf == false && Canvaslevels21to40.activeSelf == false && Canvaslevels41to60.activeSelf == true && CanvasKnifeSelection.activeSelf == false && CanvasGame.activeSelf == false)
                {
                  CloseLevels41to60();
                }
                else
                {
                  // Opening the knife page hides the level page it came from, so the level-page
                  // tests above fail and this one handles the knife page.
                  if (CanvasKnifeSelection.activeSelf == true && CanvasGame.activeSelf == false)
                  {
                    CloseKnifeSelection();
                  }
                  else
                  {
                    if (CanvasSettingPage.activeSelf == true && CanvasGame.activeSelf == false)
                    {
                      CloseSettingPage();
                    }
                    else
                    {
                      // In a round with no dialog or result open: ask for confirmation.
                      // CanvasWinFinalLevel is not part of these tests, so with only that canvas
                      // open this branch also matches and opens the confirmation.
                      if (CanvasGame.activeSelf == true && CanvasReturnToMenu.activeSelf == false && CanvasWinner.activeSelf == false && CanvasLooser.activeSelf == false)
                      {
                        AskReturnToMenu();
                      }
                      else
                      {
                        // Confirmation already open: a second back press closes it and restores
                        // the answer buttons.
                        if (CanvasGame.activeSelf == true && CanvasReturnToMenu.activeSelf == true && CanvasWinner.activeSelf == false && CanvasLooser.activeSelf == false)
                        {
                          CancleReturnToMenu();
                        }
                        else
                        {
                          // A winner or loser screen returns straight to the level pages without
                          // asking.
                          if (CanvasGame.activeSelf == true && CanvasReturnToMenu.activeSelf == false && CanvasWinner.activeSelf == true && CanvasLooser.activeSelf == false)
                          {
                            ReturnToMenu();
                          }
                          else
                          {
                            if (CanvasGame.activeSelf == true && CanvasReturnToMenu.activeSelf == false && CanvasWinner.activeSelf == false && CanvasLooser.activeSelf == true)
                            {
                              ReturnToMenu();
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Reapplies the saved knife and skip-ad state on every physics step, so values written to
  /// PlayerPrefs anywhere show up within one step. It only hides things: lock images and the ad
  /// note are never shown again here.
  /// </summary>
  void FixedUpdate()
  {
    // Knife1 is not reread here, so the all-unlocked test below depends on ChooseKnife having
    // filled KnifeStatus[1] at least once.
    KnifeStatus[2] = PlayerPrefs.GetString("Knife2");
    KnifeStatus[3] = PlayerPrefs.GetString("Knife3");
    KnifeStatus[4] = PlayerPrefs.GetString("Knife4");
    KnifeStatus[5] = PlayerPrefs.GetString("Knife5");
    KnifeStatus[6] = PlayerPrefs.GetString("Knife6");

    for (int AllKnife = 2; AllKnife <= 6; AllKnife++)
    {
      if (KnifeStatus[AllKnife] == "Unlock")
      {
        imgKnifeLock[AllKnife].SetActive(false);
      }
    }
    if (KnifeStatus[1] == "Unlock" && KnifeStatus[2] == "Unlock" && KnifeStatus[3] == "Unlock" && KnifeStatus[4] == "Unlock" && KnifeStatus[5] == "Unlock" && KnifeStatus[6] == "Unlock")
    {
      txtAdNote.SetActive(false);
    }
    // GetInt returns 0 for a missing key, so on a fresh install the skip button stays visible.
    // SkipLevelByWatchAd sets the flag to 1 and NextLevel sets it back to 0.
    if (PlayerPrefs.GetInt("AdUsedForSkipLevel") == 1)
    {
      btnSkipLevelByWatchAd.SetActive(false);
    }
  }


   /// <summary>
   /// Order matters here: PlayerPrefs defaults first, then audio, lock images, the splash, the
   /// rest-position capture (before any animation runs), and finally the button listeners.
   /// </summary>
   void Start()
    {
        //Loading the Level if this is a first run
        if (PlayerPrefs.GetString("NoFirstTime") != "YES")
        {
          // This block runs only while NoFirstTime is not "YES", so later launches keep progress,
          // the chosen knife and the audio switches. Knife 1 starts unlocked and selected, so
          // UsingKnife always indexes a knife the player owns.
          PlayerPrefs.SetInt("LastLevel", 1);
          PlayerPrefs.SetString("SoundStatus", "On");
          PlayerPrefs.SetString("MusicStatus", "On");
          PlayerPrefs.SetString("Knife1", "Unlock");
          PlayerPrefs.SetString("Knife2", "Lock");
          PlayerPrefs.SetString("Knife3", "Lock");
          PlayerPrefs.SetString("Knife4", "Lock");
          PlayerPrefs.SetString("Knife5", "Lock");
          PlayerPrefs.SetString("Knife6", "Lock");
          PlayerPrefs.SetInt("UsingKnife", 1);
          PlayerPrefs.SetString("NoFirstTime", "YES");
        }
        // These three levels have their answer reset to "Real" on every launch, overriding
        // anything stored. Other levels get an answer only when GoLevel or RestartLevel draws one,
        // and it is stored only after a correct pick. Level 60's "Real" means its correct pick
        // runs ChooseRealAndTrue, the branch that shows CanvasWinFinalLevel.
        PlayerPrefs.SetString("AnswerInLevel" + 1.ToString(), "Real");
        PlayerPrefs.SetString("AnswerInLevel" + 40.ToString(), "Real");
        PlayerPrefs.SetString("AnswerInLevel" + 60.ToString(), "Real");

        //اجرای موزیک پس زمینه 
        MusicAudio.Play();
        // Music is started and then paused instead of never played, so MusicOn can resume it with
        // UnPause.
        if (PlayerPrefs.GetString("MusicStatus") != "On")
        {
          MusicAudio.Pause();
        }
        
        // فعال کردن حالت قفل همه لول های بازی
        for (var L = 1; L <= NumberOfLevels; L++)
        {
          // Every level starts locked on screen; the level-page methods uncover 1..LastLevel when
          // they open.
          imgLocks[L].SetActive(true);
        }
        // Respect runs as a coroutine, so Start carries on at once and registers the listeners
        // while the splash is still showing.
        StartCoroutine(Respect(3));

      // ثبت موقعیت اولیه دکمه ها در صحنه بازی
      btnRealPositionX = btnReal.GetComponent<RectTransform>().transform.localPosition.x;
      btnRealPositionY = btnReal.GetComponent<RectTransform>().transform.localPosition.y;
      btnFakePositionX = btnCake.GetComponent<RectTransform>().transform.localPosition.x;
      btnFakePositionY = btnCake.GetComponent<RectTransform>().transform.localPosition.y;
      HandYesPositonX = imgHandYES.GetComponent<RectTransform>().transform.localPosition.x;
      HandYesPositonY = imgHandYES.GetComponent<RectTransform>().transform.localPosition.y;
      HandNoPositonX = imgHandNO.GetComponent<RectTransform>().transform.localPosition.x;
      HandNoPositonY = imgHandNO.GetComponent<RectTransform>().transform.localPosition.y;
      ObjectPositionX = imgObject.GetComponent<RectTransform>().transform.localPosition.x;
      ObjectPositionY = imgObject.GetComponent<RectTransform>().transform.localPosition.y;
      KnifePositionX = imgKnife.GetComponent<RectTransform>().transform.localPosition.x;
      KnifePositionY = imgKnife.GetComponent<RectTransform>().transform.localPosition.y;


      //Assigning methods to buttons
      //صحنه منو 
      btnPlay.GetComponent<Button>().onClick.AddListener(() => { GoLevelsPage(); ClickFxPlay(); });
      // Each listener runs its action and then the click sound; the click sound is skipped inside
      // ClickFxPlay when sound is off.
      btnGoSettingPage.GetComponent<Button>().onClick.AddListener(() => { GoSettingPage(); ClickFxPlay(); });
      btnGoExitPageFromMenuPage.GetComponent<Button>().onClick.AddListener(() => { GoExitPageFromMenuPage(); ClickFxPlay(); });

      //صحنه لول-ها
      btnCloseLevels1to20.GetComponent<Button>().onClick.AddListener(() => { CloseLevels1to20(); ClickFxPlay(); });
       btnCloseLevels21to40.GetComponent<Button>().onClick.AddListener(() => { CloseLevels21to40(); ClickFxPlay(); });
       btnCloseLevels41to60.GetComponent<Button>().onClick.AddListener(() => { CloseLevels41to60(); ClickFxPlay(); });
       btnKhnifeSelectionInLP1.GetComponent<Button>().onClick.AddListener(() => { GoKnifeSelctionPageFromLevelsPage1(); ClickFxPlay(); });
       btnKhnifeSelectionInLP2.GetComponent<Button>().onClick.AddListener(() => { GoKnifeSelctionPageFromLevelsPage2(); ClickFxPlay(); });
       btnKhnifeSelectionInLP3.GetComponent<Button>().onClick.AddListener(() => { GoKnifeSelctionPageFromLevelsPage3(); ClickFxPlay(); });
       btnNextLevelsInPage1.GetComponent<Button>().onClick.AddListener(() => { GoNextLevelsInPage1(); ClickFxPlay(); });
       btnPreviousLevelsInPage2.GetComponent<Button>().onClick.AddListener(() => { GoPreviousLevelsInPage2(); ClickFxPlay(); });
       btnNextLevelsInPage2.GetComponent<Button>().onClick.AddListener(() => { GoNextLevelsInPage2(); ClickFxPlay(); });
       btnPreviousLevelsInPage3.GetComponent<Button>().onClick.AddListener(() => { GoPreviousLevelsInPage3(); ClickFxPlay(); });

      // صحنه لول خنجر انتخاب 
      btnCloseKnifeSelection.GetComponent<Button>().onClick.AddListener(() => { CloseKnifeSelection(); ClickFxPlay(); });
      // Literal indices inside each lambda bind every button to its own knife; lambdas in a for
      // loop would all share one loop variable and see its final value.
      btnChooseKnife[1].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(1); ClickFxPlay(); });
      btnChooseKnife[2].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(2); ClickFxPlay(); });
      btnChooseKnife[3].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(3); ClickFxPlay(); });
      btnChooseKnife[4].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(4); ClickFxPlay(); });
      btnChooseKnife[5].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(5); ClickFxPlay(); });
      btnChooseKnife[6].GetComponent<Button>().onClick.AddListener(() => { ChooseKnife(6); ClickFxPlay(); });
      // SampleForUnlocking is read when the button is clicked, not when the listener is added, so
      // it passes the knife that ChooseKnife last refused.
      btnGoShop.GetComponent<Button>().onClick.AddListener(() => { Unlock(SampleForUnlocking); ClickFxPlay(); });
      btnCancleWatchAd.GetComponent<Button>().onClick.AddListener(() => { CancleWatchAd(); ClickFxPlay(); });


      // صحنه تنظیمات
      btnCloseSettingPage.GetComponent<Button>().onClick.AddListener(() => { CloseSettingPage(); ClickFxPlay();});
      btnSoundOn.GetComponent<Button>().onClick.AddListener(() => { SoundOn(); ClickFxPlay();});
      btnSoundOff.GetComponent<Button>().onClick.AddListener(() => { SoundOff(); ClickFxPlay(); });
      btnMusicOn.GetComponent<Button>().onClick.AddListener(() => { MusicOn(); ClickFxPlay(); });
      btnMusicOff.GetComponent<Button>().onClick.AddListener(() => { MusicOff(); ClickFxPlay(); });
      btnGoexitPageFromSettingPage.GetComponent<Button>().onClick.AddListener(() => { GoExitPageFromSettingPage(); ClickFxPlay(); });

      // صحنه خروج 
      btnExitGame.GetComponent<Button>().onClick.AddListener(() => { ExitGame(); ClickFxPlay();});
      btnStayGame.GetComponent<Button>().onClick.AddListener(() => { StayGame(); ClickFxPlay();});


      // صحنه بازی
      btnReal.GetComponent<Button>().onClick.AddListener(() => { ChooseReal(); ClickFxPlay(); });
      btnCake.GetComponent<Button>().onClick.AddListener(() => { ChooseCake(); ClickFxPlay(); });
      btnMenuInGame.GetComponent<Button>().onClick.AddListener(() => { AskReturnToMenu(); ClickFxPlay(); });
      btnStayInGamePage.GetComponent<Button>().onClick.AddListener(() => { CancleReturnToMenu(); ClickFxPlay(); });
      btnReturnToMenu.GetComponent<Button>().onClick.AddListener(() => { ReturnToMenu(); ClickFxPlay(); });
      btnNextLevel.GetComponent<Button>().onClick.AddListener(() => { NextLevel(); ClickFxPlay(); });
      btnReturnToMenuFromWinner.GetComponent<Button>().onClick.AddListener(() => { ReturnToMenu(); ClickFxPlay(); });
      btnRestartLevel.GetComponent<Button>().onClick.AddListener(() => { RestartLevel(); ClickFxPlay(); });
      btnReturnToMenuFromLooser.GetComponent<Button>().onClick.AddListener(() => { ReturnToMenu(); ClickFxPlay(); });
      // Both the normal next-level button and the ad-based one run NextLevel; the ad path only
      // differs in how LastLevel got raised beforehand.
      btnNextLevelByAd.GetComponent<Button>().onClick.AddListener(() => { NextLevel(); ClickFxPlay(); });
      btnReturnToMenuFromWinFinalLevel.GetComponent<Button>().onClick.AddListener(() => { ReturnToMenu(); ClickFxPlay(); });


      // دکمه های برنامه دانلود که من هستم 
      btnWhoIAmInMenu.GetComponent<Button>().onClick.AddListener(() => { GoWhoIAmDownloadPageInMyket(); });
      btnWhoIAmInGame.GetComponent<Button>().onClick.AddListener(() => { GoWhoIAmDownloadPageInMyket(); });

      //بازگشت به هر لول بازی از روی نقشه منوی بازی
      btnLevels[1].GetComponent<Button>().onClick.AddListener(() => { GoLevel(1); ClickFxPlay(); });
      btnLevels[2].GetComponent<Button>().onClick.AddListener(() => { GoLevel(2); ClickFxPlay(); });
      btnLevels[3].GetComponent<Button>().onClick.AddListener(() => { GoLevel(3); ClickFxPlay(); });
      btnLevels[4].GetComponent<Button>().onClick.AddListener(() => { GoLevel(4); ClickFxPlay(); });
      btnLevels[5].GetComponent<Button>().onClick.AddListener(() => { GoLevel(5); ClickFxPlay(); });
      btnLevels[6].GetComponent<Button>().onClick.AddListener(() => { GoLevel(6); ClickFxPlay(); });
      btnLevels[7].GetComponent<Button>().onClick.AddListener(() => { GoLevel(7); ClickFxPlay(); });
      btnLevels[8].GetComponent<Button>().onClick.AddListener(() => { GoLevel(8); ClickFxPlay(); });
      btnLevels[9].GetComponent<Button>().onClick.AddListener(() => { GoLevel(9); ClickFxPlay(); });
      btnLevels[10].GetComponent<Button>().onClick.AddListener(() => { GoLevel(10); ClickFxPlay(); });
      btnLevels[11].GetComponent<Button>().onClick.AddListener(() => { GoLevel(11); ClickFxPlay(); });
      btnLevels[12].GetComponent<Button>().onClick.AddListener(() => { GoLevel(12); ClickFxPlay(); });
      btnLevels[13].GetComponent<Button>().onClick.AddListener(() => { GoLevel(13); ClickFxPlay(); });
      btnLevels[14].GetComponent<Button>().onClick.AddListener(() => { GoLevel(14); ClickFxPlay(); });
      btnLevels[15].GetComponent<Button>().onClick.AddListener(() => { GoLevel(15); ClickFxPlay(); });
      btnLevels[16].GetComponent<Button>().onClick.AddListener(() => { GoLevel(16); ClickFxPlay(); });
      btnLevels[17].GetComponent<Button>().onClick.AddListener(() => { GoLevel(17); ClickFxPlay(); });
      btnLevels[18].GetComponent<Button>().onClick.AddListener(() => { GoLevel(18); ClickFxPlay(); });
      btnLevels[19].GetComponent<Button>().onClick.AddListener(() => { GoLevel(19); ClickFxPlay(); });
      btnLevels[20].GetComponent<Button>().onClick.AddListener(() => { GoLevel(20); ClickFxPlay(); });
      btnLevels[21].GetComponent<Button>().onClick.AddListener(() => { GoLevel(21); ClickFxPlay(); });
      btnLevels[22].GetComponent<Button>().onClick.AddListener(() => { GoLevel(22); ClickFxPlay(); });
      btnLevels[23].GetComponent<Button>().onClick.AddListener(() => { GoLevel(23); ClickFxPlay(); });
      btnLevels[24].GetComponent<Button>().onClick.AddListener(() => { GoLevel(24); ClickFxPlay(); });
      btnLevels[25].GetComponent<Button>().onClick.AddListener(() => { GoLevel(25); ClickFxPlay(); });
      btnLevels[26].GetComponent<Button>().onClick.AddListener(() => { GoLevel(26); ClickFxPlay(); });
      btnLevels[27].GetComponent<Button>().onClick.AddListener(() => { GoLevel(27); ClickFxPlay(); });
      btnLevels[28].GetComponent<Button>().onClick.AddListener(() => { GoLevel(28); ClickFxPlay(); });
      btnLevels[29].GetComponent<Button>().onClick.AddListener(() => { GoLevel(29); ClickFxPlay(); });
      btnLevels[30].GetComponent<Button>().onClick.AddListener(() => { GoLevel(30); ClickFxPlay(); });
      btnLevels[31].GetComponent<Button>().onClick.AddListener(() => { GoLevel(31); ClickFxPlay(); });
      btnLevels[32].GetComponent<Button>().onClick.AddListener(() => { GoLevel(32); ClickFxPlay(); });
      btnLevels[33].GetComponent<Button>().onClick.AddListener(() => { GoLevel(33); ClickFxPlay(); });
      btnLevels[34].GetComponent<Button>().onClick.AddListener(() => { GoLevel(34); ClickFxPlay(); });
      btnLevels[35].GetComponent<Button>().onClick.AddListener(() => { GoLevel(35); ClickFxPlay(); });
      btnLevels[36].GetComponent<Button>().onClick.AddListener(() => { GoLevel(36); ClickFxPlay(); });
      btnLevels[37].GetComponent<Button>().onClick.AddListener(() => { GoLevel(37); ClickFxPlay(); });
      btnLevels[38].GetComponent<Button>().onClick.AddListener(() => { GoLevel(38); ClickFxPlay(); });
      btnLevels[39].GetComponent<Button>().onClick.AddListener(() => { GoLevel(39); ClickFxPlay(); });
      btnLevels[40].GetComponent<Button>().onClick.AddListener(() => { GoLevel(40); ClickFxPlay(); });
      btnLevels[41].GetComponent<Button>().onClick.AddListener(() => { GoLevel(41); ClickFxPlay(); });
      btnLevels[42].GetComponent<Button>().onClick.AddListener(() => { GoLevel(42); ClickFxPlay(); });
      btnLevels[43].GetComponent<Button>().onClick.AddListener(() => { GoLevel(43); ClickFxPlay(); });
      btnLevels[44].GetComponent<Button>().onClick.AddListener(() => { GoLevel(44); ClickFxPlay(); });
      btnLevels[45].GetComponent<Button>().onClick.AddListener(() => { GoLevel(45); ClickFxPlay(); });
      btnLevels[46].GetComponent<Button>().onClick.AddListener(() => { GoLevel(46); ClickFxPlay(); });
      btnLevels[47].GetComponent<Button>().onClick.AddListener(() => { GoLevel(47); ClickFxPlay(); });
      btnLevels[48].GetComponent<Button>().onClick.AddListener(() => { GoLevel(48); ClickFxPlay(); });
      btnLevels[49].GetComponent<Button>().onClick.AddListener(() => { GoLevel(49); ClickFxPlay(); });
      btnLevels[50].GetComponent<Button>().onClick.AddListener(() => { GoLevel(50); ClickFxPlay(); });
      btnLevels[51].GetComponent<Button>().onClick.AddListener(() => { GoLevel(51); ClickFxPlay(); });
      btnLevels[52].GetComponent<Button>().onClick.AddListener(() => { GoLevel(52); ClickFxPlay(); });
      btnLevels[53].GetComponent<Button>().onClick.AddListener(() => { GoLevel(53); ClickFxPlay(); });
      btnLevels[54].GetComponent<Button>().onClick.AddListener(() => { GoLevel(54); ClickFxPlay(); });
      btnLevels[55].GetComponent<Button>().onClick.AddListener(() => { GoLevel(55); ClickFxPlay(); });
      btnLevels[56].GetComponent<Button>().onClick.AddListener(() => { GoLevel(56); ClickFxPlay(); });
      btnLevels[57].GetComponent<Button>().onClick.AddListener(() => { GoLevel(57); ClickFxPlay(); });
      btnLevels[58].GetComponent<Button>().onClick.AddListener(() => { GoLevel(58); ClickFxPlay(); });
      btnLevels[59].GetComponent<Button>().onClick.AddListener(() => { GoLevel(59); ClickFxPlay(); });
      btnLevels[60].GetComponent<Button>().onClick.AddListener(() => { GoLevel(60); ClickFxPlay(); });
    }

    /// <summary>
    /// Opens a fixed external page through Application.OpenURL; the game keeps running behind it.
    /// </summary>
    public void GoWhoIAmDownloadPageInMyket()
    {
      Application.OpenURL("https://myket.ir/app/com.DalmeBex.WhoIAm");
    }
    


    // بازگشت به صحنه دکمه های لول بازی
    public void GoLevelsPage()
    {
      // LLPage maps the highest reached level to its page of 20: LastLevel 20 gives 19/20 + 1 = 1,
      // 21 gives 2, 45 gives 3. Integer division truncates toward zero, so a missing LastLevel
      // (read as 0) gives -1/20 + 1 = 1; values above 60 give 4 and fall to the last else, which
      // opens page 1.
      int LastLevel = PlayerPrefs.GetInt("LastLevel");
      int LLPage = (LastLevel - 1) / 20 + 1;
      // Header off and backdrop on is the state the level-page close methods undo, so they must
      // only be reached through this method or ReturnToMenu.
      CanvasHeader.SetActive(false);
      imgFakeMenuPage.SetActive(true);
      imgFakeMenuTitle.SetActive(true);
      // Uncovers every level up to LastLevel, so a level won since the last visit shows unlocked
      // now.
      for (int i = 1; i <= LastLevel; i++)
      {
          imgLocks[i].SetActive(false);
      }

      if(LLPage == 1)
      {
      CanvasLevels1to20.SetActive(true);
      }
      else
      {
        if(LLPage ==2)
        { Canvaslevels21to40.SetActive(true);
        }
        else
        {
          if(LLPage == 3)
          { Canvaslevels41to60.SetActive(true);
          }
          else
          {CanvasLevels1to20.SetActive(true);}
        }
      }

      
    }

    // بازگشت به صحنه تنظیمات بازی 
    public void GoSettingPage()
    {
      // Hides the header and shows the backdrop the same way as the level pages, so
      // CloseSettingPage can restore the menu with the same four toggles.
      CanvasHeader.SetActive(false);
      imgFakeMenuPage.SetActive(true);
      imgFakeMenuTitle.SetActive(true);
      CanvasSettingPage.SetActive(true);
      // The visible button is the action on offer, not the current state: with SoundStatus "On"
      // only the Off button shows.
      if(PlayerPrefs.GetString("SoundStatus") == "On")
      {
        btnSoundOn.SetActive(false);
        btnSoundOff.SetActive(true);
      }
      else
      {
        btnSoundOn.SetActive(true);
        btnSoundOff.SetActive(false);
      }
      if(PlayerPrefs.GetString("MusicStatus") == "On")
      {
        btnMusicOn.SetActive(false);
        btnMusicOff.SetActive(true);
      }
      else
      {
        btnMusicOn.SetActive(true);
        btnMusicOff.SetActive(false);
      }
    }

    // بازگشت به صحنه خروج از بازی - اومدن از منوی بازی
    public void GoExitPageFromMenuPage()
    {
      CanvasHeader.SetActive(false);
      imgFakeMenuPage.SetActive(true);
      imgFakeMenuTitle.SetActive(true);
      CanvasExitPage.SetActive(true);
      // Recorded so StayGame returns to the menu rather than to settings.
      PageBeforeExitPage = "MenuPage";
    }

    // بازگشت به صحنه منوی اصلی بازی 
    public void CloseLevels1to20()
    {
        // Each of the three close methods restores the main menu and differs only in the page it
        // hides; they assume the header was hidden when the page opened.
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        CanvasLevels1to20.SetActive(false);
    }
    public void CloseLevels21to40()
    {
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        Canvaslevels21to40.SetActive(false);
    }
    public void CloseLevels41to60()
    {
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        Canvaslevels41to60.SetActive(false);
    }

  public void GoNextLevelsInPage1()
  {
    // All three pages are set explicitly in each navigation method, so exactly one stays visible
    // whatever was showing before.
    CanvasLevels1to20.SetActive(false);
      Canvaslevels21to40.SetActive(true);
      Canvaslevels41to60.SetActive(false); 
  }

  public void GoPreviousLevelsInPage2()
  {
    CanvasLevels1to20.SetActive(true);
      Canvaslevels21to40.SetActive(false);
      Canvaslevels41to60.SetActive(false); 
  }
  public void GoNextLevelsInPage2()
  {
    CanvasLevels1to20.SetActive(false);
      Canvaslevels21to40.SetActive(false);
      Canvaslevels41to60.SetActive(true); 
  }
  public void GoPreviousLevelsInPage3()
  {
    CanvasLevels1to20.SetActive(false);
      Canvaslevels21to40.SetActive(true);
      Canvaslevels41to60.SetActive(false); 
  }

    // ورود به صحنه خنجر های بازی 
  // از صحنه لول بازی 1
    public void GoKnifeSelctionPageFromLevelsPage1()
    {
        // Switches from level page 1 to the knife page and records page 1 for CloseKnifeSelection.
        // The header and backdrop are left as the level page set them.
        CanvasLevels1to20.SetActive(false);
        CanvasKnifeSelection.SetActive(true);
        LastLevelsPageBeforeKnifeSelection =  1;
        
        // The selected knife is reread on every opening: it gets the Selected sprite and the other
        // five get the Available sprite. Example: UsingKnife 4 puts Selected on button 4 and
        // Available on 1, 2, 3, 5 and 6.
        int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
        btnChooseKnife[UsingKnife].GetComponent<Button>().image.sprite = imageKnifeSelected[UsingKnife] ;
	    for (int AvailableKnife = 1; AvailableKnife <= 6 ; AvailableKnife++)
        {
          if(AvailableKnife != UsingKnife)
          {
            btnChooseKnife[AvailableKnife].GetComponent<Button>().image.sprite = imageKnifeAvailable[AvailableKnife];
          }  
	    }

        // Same refresh as FixedUpdate, done here so the page is correct on its first frame instead
        // of after the next physics step.
        KnifeStatus[2] = PlayerPrefs.GetString("Knife2");
        KnifeStatus[3] = PlayerPrefs.GetString("Knife3");
        KnifeStatus[4] = PlayerPrefs.GetString("Knife4");
        KnifeStatus[5] = PlayerPrefs.GetString("Knife5");
        KnifeStatus[6] = PlayerPrefs.GetString("Knife6");

        for (int AllKnife = 2; AllKnife <= 6; AllKnife++)
        {
            if (KnifeStatus[AllKnife] == "Unlock")
            {
              imgKnifeLock[AllKnife].SetActive(false);
            }
        }
        if (KnifeStatus[1] == "Unlock" && KnifeStatus[2] == "Unlock" && KnifeStatus[3] == "Unlock" && KnifeStatus[4] == "Unlock" && KnifeStatus[5] == "Unlock" && KnifeStatus[6] == "Unlock")
        {
          txtAdNote.SetActive(false);
        }
    }
  // از صحنه لول بازی 2
    public void GoKnifeSelctionPageFromLevelsPage2()
    {
        // Same as the page-1 version, but it hides page 2 and records 2.
        Canvaslevels21to40.SetActive(false);
        CanvasKnifeSelection.SetActive(true);
        LastLevelsPageBeforeKnifeSelection =  2;
        
        int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
        btnChooseKnife[UsingKnife].GetComponent<Button>().image.sprite = imageKnifeSelected[UsingKnife] ;
	    for (int AvailableKnife = 1; AvailableKnife <= 6 ; AvailableKnife++)
        {
          if(AvailableKnife != UsingKnife)
          {
            btnChooseKnife[AvailableKnife].GetComponent<Button>().image.sprite = imageKnifeAvailable[AvailableKnife] ;
          }
	    }
        
        KnifeStatus[2] = PlayerPrefs.GetString("Knife2");
        KnifeStatus[3] = PlayerPrefs.GetString("Knife3");
        KnifeStatus[4] = PlayerPrefs.GetString("Knife4");
        KnifeStatus[5] = PlayerPrefs.GetString("Knife5");
        KnifeStatus[6] = PlayerPrefs.GetString("Knife6");

        for (int AllKnife = 2; AllKnife <= 6; AllKnife++)
        {
            if (KnifeStatus[AllKnife] == "Unlock")
            {
              imgKnifeLock[AllKnife].SetActive(false);
            }
        }
        if (KnifeStatus[1] == "Unlock" && KnifeStatus[2] == "Unlock" && KnifeStatus[3] == "Unlock" && KnifeStatus[4] == "Unlock" && KnifeStatus[5] == "Unlock" && KnifeStatus[6] == "Unlock")
      {
          txtAdNote.SetActive(false);
      }
    }
  // از منوی لول بازی 3
    public void GoKnifeSelctionPageFromLevelsPage3()
    {
        // Same as the page-1 version, but it hides page 3 and records 3.
        Canvaslevels41to60.SetActive(false);
        CanvasKnifeSelection.SetActive(true);
        LastLevelsPageBeforeKnifeSelection =  3;
        
        int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
        btnChooseKnife[UsingKnife].GetComponent<Button>().image.sprite = imageKnifeSelected[UsingKnife] ;
	    for (int AvailableKnife = 1; AvailableKnife <= 6 ; AvailableKnife++)
        {
          if(AvailableKnife != UsingKnife)
          {
            btnChooseKnife[AvailableKnife].GetComponent<Button>().image.sprite = imageKnifeAvailable[AvailableKnife] ;
          }
	    }

        KnifeStatus[2] = PlayerPrefs.GetString("Knife2");
        KnifeStatus[3] = PlayerPrefs.GetString("Knife3");
        KnifeStatus[4] = PlayerPrefs.GetString("Knife4");
        KnifeStatus[5] = PlayerPrefs.GetString("Knife5");
        KnifeStatus[6] = PlayerPrefs.GetString("Knife6");
        for (int AllKnife = 2; AllKnife <= 6; AllKnife++)
        {
            if (KnifeStatus[AllKnife] == "Unlock")
            {
              imgKnifeLock[AllKnife].SetActive(false);
            }
        }
        if (KnifeStatus[1] == "Unlock" && KnifeStatus[2] == "Unlock" && KnifeStatus[3] == "Unlock" && KnifeStatus[4] == "Unlock" && KnifeStatus[5] == "Unlock" && KnifeStatus[6] == "Unlock")
        {
          txtAdNote.SetActive(false);
        }
    }
  // بازگشت به صحنه لول های بازی 
    public void CloseKnifeSelection()
    {
        // Reopens the level page recorded on entry. Any other value, such as 0 when none was
        // recorded, falls to page 1. Every branch resets the record to 0.
        if(LastLevelsPageBeforeKnifeSelection == 1)
        {
            CanvasLevels1to20.SetActive(true);
            CanvasKnifeSelection.SetActive(false);
            LastLevelsPageBeforeKnifeSelection = 0;
        } 
        else
        {
            if(LastLevelsPageBeforeKnifeSelection == 2)
            {
                Canvaslevels21to40.SetActive(true);
                CanvasKnifeSelection.SetActive(false);
                LastLevelsPageBeforeKnifeSelection = 0;
            } 
            else
            {
                if(LastLevelsPageBeforeKnifeSelection == 3)
                  {
                    Canvaslevels41to60.SetActive(true);
                 CanvasKnifeSelection.SetActive(false);
                 LastLevelsPageBeforeKnifeSelection = 0;
            } 
            else
            {
                 CanvasLevels1to20.SetActive(true);
                CanvasKnifeSelection.SetActive(false);
                LastLevelsPageBeforeKnifeSelection =  0;
            }
            }
        }
    }

    /// <summary>
    /// Selects a knife if it is unlocked, or else opens the unlock dialog for it.
    /// </summary>
    public void ChooseKnife(int KnifeModelNumber)
    {
        // All six statuses are reloaded here, including Knife1; this is the only method that fills
        // KnifeStatus[1].
        KnifeStatus[1] = PlayerPrefs.GetString("Knife1");
        KnifeStatus[2] = PlayerPrefs.GetString("Knife2");
        KnifeStatus[3] = PlayerPrefs.GetString("Knife3");
        KnifeStatus[4] = PlayerPrefs.GetString("Knife4");
        KnifeStatus[5] = PlayerPrefs.GetString("Knife5");
        KnifeStatus[6] = PlayerPrefs.GetString("Knife6");

        // Unlocked path: persists the choice and redraws the row. Example: ChooseKnife(3) with
        // Knife3 "Unlock" sets UsingKnife to 3, Selected on button 3 and Available on the other
        // five. The knife sprite in the next round comes from this UsingKnife value.
        if (KnifeStatus[KnifeModelNumber] == "Unlock")
        {
          btnChooseKnife[KnifeModelNumber].GetComponent<Button>().image.sprite = imageKnifeSelected[KnifeModelNumber] ;
          PlayerPrefs.SetInt("UsingKnife",KnifeModelNumber);
            for (int AvailableKnife = 1; AvailableKnife <= 6 ; AvailableKnife++)
            {
              if (AvailableKnife != KnifeModelNumber)
              {
                btnChooseKnife[AvailableKnife].GetComponent<Button>().image.sprite = imageKnifeAvailable[AvailableKnife];
              }
            }
        }
        else
        {
          // Locked path: UsingKnife is left unchanged. The knife number is kept both in
          // SampleForUnlocking (for the btnGoShop listener) and under the KnifeChosenForAd key.
          CanvasAdQuestion.SetActive(true);
          SampleForUnlocking = KnifeModelNumber;
          PlayerPrefs.SetInt("KnifeChosenForAd", KnifeModelNumber);
        }
    }
  public void Unlock(int Sample)
  {
    // The argument is replaced by SampleForUnlocking, so the knife considered is always the one
    // ChooseKnife last refused, whatever is passed in.
    Sample = SampleForUnlocking;
    if(Sample == 2||Sample == 3||Sample == 4||Sample == 5)
    {
    }
  }
  public void CancleWatchAd()
  {
    // Clearing the sample to 0 leaves no knife pending for a later btnGoShop click.
    CanvasAdQuestion.SetActive(false);
    SampleForUnlocking = 0;
  }


    /// <summary>
    /// Starts level L if it has been reached, or else plays the lock animation on its button.
    /// </summary>
    public void GoLevel(int L)
    {
      // Gate: L must not exceed LastLevel. Example: with LastLevel 12, GoLevel(12) starts the
      // round while GoLevel(13) only shakes btnLevels[13].
      int LastLevel = PlayerPrefs.GetInt("LastLevel");
     if (L <= LastLevel)
      {
        ClickFxPlay();
        // The header is turned on for play and every menu page is hidden; Update tells play apart
        // from the menu through CanvasGame.
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        CanvasSettingPage.SetActive(false);
        CanvasExitPage.SetActive(false);
        CanvasLevels1to20.SetActive(false);
        Canvaslevels21to40.SetActive(false);
        Canvaslevels41to60.SetActive(false);
        CanvasKnifeSelection.SetActive(false);
        txtLevelName.GetComponent<Text>().text = L.ToString() + " سطح ";
        // CurrentLevel is set before the animation and the answer lookup, so everything that
        // follows sees the new level.
        CurrentLevel = L;
        // Resets the intact sprite, because the previous round may have left the broken one.
        imgObject.GetComponent<Image>().sprite = imageIntactObject[L];
          
        int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
        imgKnife.GetComponent<Image>().sprite = imageKnifeInUse[UsingKnife];
        
        // Clears any result dialog left from the previous round. The skip button is shown here,
        // but FixedUpdate hides it again on its next step while AdUsedForSkipLevel is 1.
        CanvasReturnToMenu.SetActive(false);
        CanvasWinner.SetActive(false);
        CanvasLooser.SetActive(false);
        btnSkipLevelByWatchAd.SetActive(true);
        CanvasWinFinalLevel.SetActive(false);  
        // Music plays at half volume from the first round onward.
        MusicAudio.volume = 0.5f;
        CanvasGame.SetActive(true);
        // StartCoroutine runs StartLevelAnimation up to its first yield right away, so the answer
        // buttons are already disabled before RealOrCake is set below.
        StartCoroutine(StartLevelAnimation());
        // A missing key reads as "". The integer overload Random.Range(0, 2) returns 0 or 1,
        // giving "Cake" for 0 and "Real" for 1. The drawn value is stored only by a correct pick,
        // so losing and coming back to a level that was never won draws again.
        RealOrCake = PlayerPrefs.GetString("AnswerInLevel"+L.ToString());
        if(RealOrCake == "")
        {
          if(UnityEngine.Random.Range(0,2) == 0)
        {RealOrCake = "Cake";}
        else
        {RealOrCake = "Real";}
        }
        
      }
      else
      {
        // In this branch L is always above LastLevel.
        if (L > LastLevel)
        {
        StartCoroutine(LockLevelAnimation(btnLevels[L]));
        }
      }
    }

    /// <summary>
    /// Each result coroutine disables the answer buttons before its first yield, so a second tap
    /// cannot start another coroutine.
    /// </summary>
    public void ChooseReal()
    {
        if (RealOrCake == "Real")
        {
            StartCoroutine(ChooseRealAndTrue());
            }
        else
        {
            StartCoroutine(ChooseRealAndFalse());
        }
    }

    /// <summary>
    /// Mirror of ChooseReal for the Cake answer.
    /// </summary>
    public void ChooseCake()
    {
      if (RealOrCake == "Cake")
      {
        StartCoroutine(ChooseCakeAndTrue());
      }
      else
      {
        StartCoroutine(ChooseCakeAndFalse());
      }
    }

    /// <summary>
    /// The answer buttons are hidden while the confirmation is open so an answer cannot be picked
    /// behind it; CancleReturnToMenu shows them again.
    /// </summary>
    public void AskReturnToMenu()
    {
      CanvasReturnToMenu.SetActive(true);
      btnReal.SetActive(false);
      btnCake.SetActive(false);
    }
    public void CancleReturnToMenu()
    {
      CanvasReturnToMenu.SetActive(false);
      btnReal.SetActive(true);
      btnCake.SetActive(true);
    }
    public void ReturnToMenu()
    {
      // Uncovers levels up to LastLevel, which a win in this round may have just raised.
      int LastLevel = PlayerPrefs.GetInt("LastLevel");
      for (int i = 1; i <= LastLevel; i++)
      {
          imgLocks[i].SetActive(false);
      }
      // Restores the same header-off, backdrop-on state as GoLevelsPage, so the level-page close
      // methods work afterwards.
      CanvasHeader.SetActive(false);
      imgFakeMenuPage.SetActive(true);
      imgFakeMenuTitle.SetActive(true);
      CanvasKnifeSelection.SetActive(false);
      CanvasSettingPage.SetActive(false);
      CanvasExitPage.SetActive(false);
      CanvasGame.SetActive(false);
      // The page follows CurrentLevel, not LastLevel. Example: winning level 20 raises LastLevel
      // to 21, but (20 - 1) / 20 + 1 = 1 reopens page 1.
      int LLPage = (CurrentLevel - 1) / 20 + 1;
      if(LLPage == 1)
      {
        CanvasLevels1to20.SetActive(true);
        Canvaslevels21to40.SetActive(false);
        Canvaslevels41to60.SetActive(false);
      }
      else
      {
        if(LLPage == 2)
        {
          CanvasLevels1to20.SetActive(false);
          Canvaslevels21to40.SetActive(true);
          Canvaslevels41to60.SetActive(false);
        }
        else
        {
          if(LLPage == 3)
          {
            CanvasLevels1to20.SetActive(false);
          Canvaslevels21to40.SetActive(false);
          Canvaslevels41to60.SetActive(true);
          }
          else
          {
            CanvasLevels1to20.SetActive(true);
            Canvaslevels21to40.SetActive(false);
            Canvaslevels41to60.SetActive(false);
          }
        }
      }  
    }
      

    /// <summary>
    /// Advances to the level after CurrentLevel.
    /// </summary>
    public void NextLevel()
    {
         
      // LastLevel must be raised before GoLevel, which refuses any level above it. Math.Max never
      // lowers it: replaying level 3 with LastLevel 10 keeps 10 and opens level 4.
      PlayerPrefs.SetInt("LastLevel", Math.Max(PlayerPrefs.GetInt("LastLevel"), CurrentLevel + 1));
      GoLevel(CurrentLevel + 1);
      // Clearing the flag after GoLevel lets the skip button that GoLevel showed stay visible,
      // because FixedUpdate stops hiding it.
      PlayerPrefs.SetInt("AdUsedForSkipLevel", 0);
    }

    /// <summary>
    /// Repeats GoLevel's reset for CurrentLevel without the LastLevel gate and without showing the
    /// skip button again, so a skip button hidden after a final-level loss stays hidden.
    /// </summary>
    public void RestartLevel()
    {
      int myLevel = CurrentLevel;
         ClickFxPlay();
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        CanvasSettingPage.SetActive(false);
        CanvasExitPage.SetActive(false);
        CanvasLevels1to20.SetActive(false);
        Canvaslevels21to40.SetActive(false);
        Canvaslevels41to60.SetActive(false);
        CanvasKnifeSelection.SetActive(false);
        txtLevelName.GetComponent<Text>().text = myLevel.ToString() + " سطح ";
        imgObject.GetComponent<Image>().sprite = imageIntactObject[myLevel];
        int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
        imgKnife.GetComponent<Image>().sprite = imageKnifeInUse[UsingKnife];
        CanvasReturnToMenu.SetActive(false);
        CanvasWinner.SetActive(false);
        CanvasLooser.SetActive(false);
        CanvasWinFinalLevel.SetActive(false);  
        MusicAudio.volume = 0.5f;
        CanvasGame.SetActive(true);
        // The shorter animation only slides the answer buttons in; the object and knife are placed
        // at rest at once.
        StartCoroutine(RestartLevelAnimation());
        // The stored answer is read again; a level never won has none, so a new value is drawn.
        RealOrCake = PlayerPrefs.GetString("AnswerInLevel"+myLevel.ToString());
        if(RealOrCake == "")
        {
          if(UnityEngine.Random.Range(0,2) == 0)
        {RealOrCake = "Cake";}
        else
        {RealOrCake = "Real";}
        }
    }

    /// <summary>
    /// Has no effect on the final level. Otherwise it raises LastLevel and sets the flag that makes
    /// FixedUpdate hide the skip button until NextLevel clears it. It does not change screens; the
    /// next-level button does that.
    /// </summary>
    public void SkipLevelByWatchAd()
    {
      if(CurrentLevel != NumberOfLevels)
      {
        PlayerPrefs.SetInt("LastLevel", Math.Max(PlayerPrefs.GetInt("LastLevel"), CurrentLevel + 1));
      PlayerPrefs.SetInt("AdUsedForSkipLevel", 1);
      }
    }

    // بستن صحنه تنظیمات بازی 
    public void CloseSettingPage()
    {
       // Restores the main menu from settings, undoing GoSettingPage's header and backdrop change.
       CanvasHeader.SetActive(true);
      imgFakeMenuPage.SetActive(false);
      imgFakeMenuTitle.SetActive(false);
      CanvasSettingPage.SetActive(false);
    }

    // تنظیمات صدا و موزیک
    public void SoundOn()
    {
      // The guard compares with the saved value, so repeated taps do not rewrite the preference.
      // Effects pick up the change at their next play because each FxPlay helper reads SoundStatus
      // when it is called.
      if(PlayerPrefs.GetString("SoundStatus") != "On")
      {
        btnSoundOn.SetActive(false);
        btnSoundOff.SetActive(true);
        PlayerPrefs.SetString("SoundStatus","On");
      }
    }
    public void SoundOff()
    {
      if(PlayerPrefs.GetString("SoundStatus") == "On")
      {
        btnSoundOn.SetActive(true);
        btnSoundOff.SetActive(false);
        PlayerPrefs.SetString("SoundStatus","Off");
      }
    }
    /// <summary>
    /// UnPause resumes the source that Start began with Play; this pair leaves the volume as it is.
    /// </summary>
    public void MusicOn()
    {
      if(PlayerPrefs.GetString("MusicStatus") != "On")
      {
        btnMusicOn.SetActive(false);
        btnMusicOff.SetActive(true);
        MusicAudio.UnPause();
        PlayerPrefs.SetString("MusicStatus","On");
      }
    }
    public void MusicOff()
    {
      if(PlayerPrefs.GetString("MusicStatus") == "On")
      {
        btnMusicOn.SetActive(true);
        btnMusicOff.SetActive(false);
        MusicAudio.Pause();
        PlayerPrefs.SetString("MusicStatus","Off");
      }
    }

    // بازگشت به صحنه خروج از بازی - اومدن از صحنه تنظیمات
      public void GoExitPageFromSettingPage()
    {
      // The header and backdrop were already set by GoSettingPage, so only the two canvases are
      // swapped; the recorded origin sends StayGame back to settings.
      CanvasSettingPage.SetActive(false);
      CanvasExitPage.SetActive(true);
      PageBeforeExitPage = "SettingPage";
    }

    // خروج از بازی
    public void ExitGame()
    {
        // Application.Quit closes the player; in the Unity editor the call is ignored.
        Application.Quit();
    }
    // مانده در بازی 
    public void StayGame()
    {
      // Any value other than "SettingPage", including "", restores the main menu.
      if(PageBeforeExitPage == "SettingPage")
      {
        CanvasSettingPage.SetActive(true);
        CanvasExitPage.SetActive(false);
      }
      else
      {
        CanvasHeader.SetActive(true);
        imgFakeMenuPage.SetActive(false);
        imgFakeMenuTitle.SetActive(false);
        CanvasExitPage.SetActive(false);
      }
      
      PageBeforeExitPage = "";
    }

    // نمایش صحنه احترام برای مدت مشخص
    IEnumerator Respect(float TimeDalay)
    {
      // The menu and about canvases are hidden for TimeDalay seconds (3 from Start) and then
      // shown, with the splash swapped the other way.
      CanvasMenu.SetActive(false);
      CanvasAboutUs.SetActive(false);
      CanvasRespect.SetActive(true);
      yield return new WaitForSeconds(TimeDalay);
      CanvasMenu.SetActive(true);
      CanvasAboutUs.SetActive(true);
      CanvasRespect.SetActive(false);
    }
  
    // صحنه دکمه ها در صحنه اصلی لول بازی هنگام شروع هر لول
    IEnumerator StartLevelAnimation()
    {
      // Entry animation of a round. The buttons are made active in case a previous confirmation
      // hid them, and disabled through their Button component so clicks are ignored until the last
      // lines re-enable them.
      btnReal.SetActive(true);
      btnCake.SetActive(true);
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;
      
      // Start offsets: flags at scale 0, Real 400 to the right, Cake 400 to the left, both hands
      // 400 below, the object 1000 to the left, the knife 1500 above.
      CanvasFlag1.GetComponent<RectTransform>().transform.localScale = new Vector2(0f, 0f);
      CanvasFlag2.GetComponent<RectTransform>().transform.localScale = new Vector2(0f, 0f);
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);
      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - 400);
      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - 400);
      imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX - 1000, ObjectPositionY);
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY + 1500);

      yield return new WaitForSeconds(0.2f);
      
      // Scale grows in 0.05 steps. Float accumulation can stop a little short of 1, so the
      // assignment after the loop pins the exact final scale. Each WaitForSeconds resumes on a
      // later frame, so each of the about 21 steps lasts at least one frame.
      for (float i = 0 ; i <= 1; i += 0.05f)
        {
            CanvasFlag1.GetComponent<RectTransform>().transform.localScale = new Vector2(i, i);
            yield return new WaitForSeconds(0.005f);
        }
      CanvasFlag1.GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);

      yield return new WaitForSeconds(0.1f);

      for (float i = 0 ; i <= 1; i += 0.05f)
        {
            CanvasFlag2.GetComponent<RectTransform>().transform.localScale = new Vector2(i, i);
            yield return new WaitForSeconds(0.005f);
        }
      CanvasFlag2.GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);

      yield return new WaitForSeconds(0.4f);

      ObjectCommingFxPlay ();
      // The object slides in from 1000 to 0 in steps of 50, 21 positions at 0.01 s each; the last
      // one is already the rest position.
      for (int i = 1000 ; i >= 0; i -= 50)
        {
            imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX - i, ObjectPositionY);
            yield return new WaitForSeconds(0.01f);
        }
      imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX, ObjectPositionY);

      yield return new WaitForSeconds(0.2f);

      KnifeThrowingFxPlay ();
      // The knife drops from 1500 to 0 in steps of 50, 31 positions, after the throwing sound.
      for (int i = 1500 ; i >= 0; i -= 50)
        {
            imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY + i);
            yield return new WaitForSeconds(0.01f);
        }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);

      yield return new WaitForSeconds(0.4f);

      // The question subtitle shows for 1.5 s before the answer buttons arrive.
      QuizFxPlay ();
      CanvasSubtitle.SetActive(true) ;
      txtSubtitleQuiz.SetActive(true) ;
      yield return new WaitForSeconds(1.5f);
      CanvasSubtitle.SetActive(false) ;
      txtSubtitleQuiz.SetActive(false) ;

      // The buttons slide in from opposite sides, 400 to 0 in steps of 40 (11 positions).
      for (int i = 400 ; i >= 0; i -= 40)
        {
            btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
            btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
            yield return new WaitForSeconds(0.01f);
        }
      

          btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX, btnRealPositionY);
          btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX, btnFakePositionY);
          // Only now can the player answer or open the in-game menu.
          btnMenuInGame.GetComponent<Button>().enabled = true;
          btnReal.GetComponent<Button>().enabled = true;
          btnCake.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Restart animation: the flags are not touched and keep the scale left by an earlier entry
    /// animation; only the answer buttons slide in, with the same disable and enable bracket.
    /// </summary>
    IEnumerator RestartLevelAnimation()
    {
      btnReal.SetActive(true);
      btnCake.SetActive(true);
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);
      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - 400);
      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - 400);
      imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX, ObjectPositionY);
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);

      for (int i = 400 ; i >= 0; i -= 40)
      {
        btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
        btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
        yield return new WaitForSeconds(0.01f);
      }
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX, btnFakePositionY);

      btnMenuInGame.GetComponent<Button>().enabled = true;
      btnReal.GetComponent<Button>().enabled = true;
      btnCake.GetComponent<Button>().enabled = true;
    }

    // صحنه پاسخ درست به سوال واقعی
    IEnumerator ChooseRealAndTrue()
    {
      // The menu button is disabled too and stays disabled after this coroutine; the next entry or
      // restart animation enables it, so the player leaves through the result canvas.
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;

      // The YES hand rises from 400 below in steps of 20 (21 positions, 0.02 s each), holds for
      // 0.2 s, then drops back a little more slowly (0.03 s per step).
      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - 400);
      for (int i = 400 ; i >= 0; i -= 20)
      {
        imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY);
      
      yield return new WaitForSeconds(0.2f);

      for (int i = 0 ; i <= 400; i += 20)
      {
        imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - i);
        yield return new WaitForSeconds(0.03f);
      }

      // The answer buttons slide out to the same 400 offsets the entry animation starts from.
      for (int i = 0 ; i <= 400; i += 40)
      {
          btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
          btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
          yield return new WaitForSeconds(0.005f);
      }
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);

      // The in-action sprite is used while the knife pushes down 100 units in steps of 5 (0.04 s
      // per step).
      int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
      imgKnife.GetComponent<Image>().sprite = imageKnifeInAction[UsingKnife];

      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      for (int i = 0 ; i <= 100; i += 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.04f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - 100);

      // Only on the final level, the object leaves 1000 to the right while the knife's x moves
      // 1000 left; the next loop writes KnifePositionX again, so the knife snaps back horizontally
      // as it rises.
      if (CurrentLevel == NumberOfLevels)
      {
        ObjectCommingFxPlay ();
        for (int i = 0 ; i <= 1000; i += 50)
      {
        imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX + i, ObjectPositionY);
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX - i, KnifePositionY);
        yield return new WaitForSeconds(0.008f);
      }
      imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX + 1000, ObjectPositionY);
      }
      
      yield return new WaitForSeconds(0.3f);

      // The knife rises back to rest and returns to the in-use sprite. The object keeps its intact
      // sprite in this branch.
      for (int i = 100 ; i >= 0; i -= 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      imgKnife.GetComponent<Image>().sprite = imageKnifeInUse[UsingKnife];

      AnswerRealTrueFxPlay ();
       CanvasSubtitle.SetActive(true);
      txtSubtitleRealTrue.SetActive(true);
      yield return new WaitForSeconds(1.5f);
      CanvasSubtitle.SetActive(false);
      txtSubtitleRealTrue.SetActive(false);

      CorrectAnswerFxPlay ();
      // On the final level only the final-win canvas opens and nothing is saved. Otherwise the
      // "Real" answer is stored so replays use it, and LastLevel is raised to at least
      // CurrentLevel + 1.
      if (CurrentLevel == NumberOfLevels)
      {
        CanvasWinFinalLevel.SetActive(true);
      }
      else
      {
      //استمرار بازی به لول بعدی 
        PlayerPrefs.SetString("AnswerInLevel"+CurrentLevel.ToString(), "Real");
        PlayerPrefs.SetInt("LastLevel", Math.Max(PlayerPrefs.GetInt("LastLevel"), CurrentLevel + 1));
        CanvasWinner.SetActive(true);
      } 
    }
    // صحنه پاسخ غلط به سوال واقعی
    IEnumerator ChooseRealAndFalse()
    {
      // Same sequence as ChooseRealAndTrue up to the knife press, without the final-level slide;
      // here the object switches to its broken sprite.
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;

      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - 400);
      for (int i = 400 ; i >= 0; i -= 20)
      {
        imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY);
      
      yield return new WaitForSeconds(0.2f);

      for (int i = 0 ; i <= 400; i += 20)
      {
        imgHandYES.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandYesPositonX, HandYesPositonY - i);
        yield return new WaitForSeconds(0.03f);
      }

      for (int i = 0 ; i <= 400; i += 40)
      {
          btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
          btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
          yield return new WaitForSeconds(0.005f);
      }
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);

      int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
      imgKnife.GetComponent<Image>().sprite = imageKnifeInAction[UsingKnife];

      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      for (int i = 0 ; i <= 100; i += 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.04f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - 100);

      yield return new WaitForSeconds(0.3f);

      imgObject.GetComponent<Image>().sprite = imageBrokenObject[CurrentLevel];
      for (int i = 100 ; i >= 0; i -= 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      
      AnswerRealFalseFxPlay ();
      CanvasSubtitle.SetActive(true);
      txtSubtitleRealFalse.SetActive(true);
      // Two vibrations 0.3 s apart, then 1.2 s more, keep the subtitle on for 1.5 s like the other
      // branches.
      Handheld.Vibrate();
      yield return new WaitForSeconds(0.3f);
      Handheld.Vibrate();
      yield return new WaitForSeconds(1.2f);
      CanvasSubtitle.SetActive(false);
      txtSubtitleRealFalse.SetActive(false);
      WrongAnswerFxPlay ();
      // The loser canvas saves nothing and leaves LastLevel unchanged. On the final level the skip
      // button is hidden, since SkipLevelByWatchAd does nothing there.
      CanvasLooser.SetActive(true);
      if(CurrentLevel == NumberOfLevels)
      {btnSkipLevelByWatchAd.SetActive(false);}
      
    }
    // صحنه پاسخ درست به سوال کیکی
    IEnumerator ChooseCakeAndTrue()
    {
      // Cake counterpart of the correct answer: the NO hand moves, the object is cut and shows its
      // broken sprite.
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;

      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - 400);
      for (int i = 400 ; i >= 0; i -= 20)
      {
        imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY);
      
      yield return new WaitForSeconds(0.2f);

      for (int i = 0 ; i <= 400; i += 20)
      {
        imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - i);
        yield return new WaitForSeconds(0.03f);
      }

      for (int i = 0 ; i <= 400; i += 40)
      {
          btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
          btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
          yield return new WaitForSeconds(0.005f);
      }
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);

      int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
      imgKnife.GetComponent<Image>().sprite = imageKnifeInAction[UsingKnife];

      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      for (int i = 0 ; i <= 100; i += 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.04f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - 100);

      yield return new WaitForSeconds(0.3f);

      imgObject.GetComponent<Image>().sprite = imageBrokenObject[CurrentLevel];
      for (int i = 100 ; i >= 0; i -= 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);

      AnswerCakeTrueFxPlay ();
      
      CanvasSubtitle.SetActive(true);
      txtSubtitleCakeTrue.SetActive(true);
      yield return new WaitForSeconds(1.5f);
      CanvasSubtitle.SetActive(false);
      txtSubtitleCakeTrue.SetActive(false);
      CorrectAnswerFxPlay ();
      //استمرار بازی به لول بعدی 
      PlayerPrefs.SetString("AnswerInLevel"+CurrentLevel.ToString(), "Cake");
      PlayerPrefs.SetInt("LastLevel", Math.Max(PlayerPrefs.GetInt("LastLevel"), CurrentLevel + 1));
      CanvasWinner.SetActive(true);
    }
    // صحنه پاسخ غلط به سوال کیکی
    IEnumerator ChooseCakeAndFalse()
    {
      // Wrong Cake pick: the NO hand moves and, on the final level, the object slides away as in
      // ChooseRealAndTrue; the object is never cut here.
      btnMenuInGame.GetComponent<Button>().enabled = false;
      btnReal.GetComponent<Button>().enabled = false;
      btnCake.GetComponent<Button>().enabled = false;

      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - 400);
      for (int i = 400 ; i >= 0; i -= 20)
      {
        imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY);
      
      yield return new WaitForSeconds(0.2f);

      for (int i = 0 ; i <= 400; i += 20)
      {
        imgHandNO.GetComponent<RectTransform>().transform.localPosition = new Vector2(HandNoPositonX, HandNoPositonY - i);
        yield return new WaitForSeconds(0.03f);
      }

      for (int i = 0 ; i <= 400; i += 40)
      {
          btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + i, btnRealPositionY);
          btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - i, btnFakePositionY); 
          yield return new WaitForSeconds(0.005f);
      }
      btnReal.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnRealPositionX + 400, btnRealPositionY);
      btnCake.GetComponent<RectTransform>().transform.localPosition = new Vector2(btnFakePositionX - 400, btnFakePositionY);

      int UsingKnife = PlayerPrefs.GetInt("UsingKnife");
      imgKnife.GetComponent<Image>().sprite = imageKnifeInAction[UsingKnife];

      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      for (int i = 0 ; i <= 100; i += 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.04f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - 100);
      if (CurrentLevel == NumberOfLevels)
      {
        ObjectCommingFxPlay ();
        for (int i = 0 ; i <= 1000; i += 50)
      {
        imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX + i, ObjectPositionY);
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX - i, KnifePositionY);
        yield return new WaitForSeconds(0.008f);
      }
      imgObject.GetComponent<RectTransform>().transform.localPosition = new Vector2(ObjectPositionX + 1000, ObjectPositionY);
      }

      yield return new WaitForSeconds(0.3f);

      for (int i = 100 ; i >= 0; i -= 5)
      {
        imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY - i);
        yield return new WaitForSeconds(0.02f);
      }
      imgKnife.GetComponent<RectTransform>().transform.localPosition = new Vector2(KnifePositionX, KnifePositionY);
      imgKnife.GetComponent<Image>().sprite = imageKnifeInUse[UsingKnife];

      AnswerCakeFalseFxPlay ();
      CanvasSubtitle.SetActive(true);
      txtSubtitleCakeFalse.SetActive(true);
      Handheld.Vibrate();
      yield return new WaitForSeconds(0.3f);
      Handheld.Vibrate();
      yield return new WaitForSeconds(1.2f);
      CanvasSubtitle.SetActive(false);
      txtSubtitleCakeFalse.SetActive(false);
      WrongAnswerFxPlay ();
      // Same ending as ChooseRealAndFalse: the loser canvas, nothing saved, and no skip on the
      // final level.
      CanvasLooser.SetActive(true);

      if(CurrentLevel == NumberOfLevels)
      {btnSkipLevelByWatchAd.SetActive(false);}
    }

      // صحنه انیمیشن بازیابی لول قفل شده 
       IEnumerator LockLevelAnimation(GameObject btnlevel)
      {
        for (int i = 1; i <= NumberOfLevels; i++)
        {
          btnLevels[i].GetComponent<Button>().enabled = false;
        }
        btnCloseLevels1to20.GetComponent<Button>().enabled = false;
        btnCloseLevels21to40.GetComponent<Button>().enabled = false;
        btnKhnifeSelectionInLP1.GetComponent<Button>().enabled = false;
        btnKhnifeSelectionInLP2.GetComponent<Button>().enabled = false;
        btnNextLevelsInPage1.GetComponent<Button>().enabled = false;
        btnPreviousLevelsInPage2.GetComponent<Button>().enabled = false;
        
        LockedFxPlay ();  
        btnlevel.GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
        for (float i = 1 ; i >= 0; i -= 0.05f)
        {
            btnlevel.GetComponent<RectTransform>().transform.localScale = new Vector2(i, i);
            yield return new WaitForSeconds(0.005f);
        }
        btnlevel.GetComponent<RectTransform>().transform.localScale = new Vector2(0f, 0f);
        for (float i = 0 ; i <= 1; i += 0.05f)
        {
            btnlevel.GetComponent<RectTransform>().transform.localScale = new Vector2(i, i);
            yield return new WaitForSeconds(0.005f);
        }
        btnlevel.GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);

        for (int i = 1; i <= NumberOfLevels; i++)
        {
          btnLevels[i].GetComponent<Button>().enabled = true;
        }
        btnCloseLevels1to20.GetComponent<Button>().enabled = true;
        btnCloseLevels21to40.GetComponent<Button>().enabled = true;
        btnKhnifeSelectionInLP1.GetComponent<Button>().enabled = true;
        btnKhnifeSelectionInLP2.GetComponent<Button>().enabled = true;
        btnNextLevelsInPage1.GetComponent<Button>().enabled = true;
        btnPreviousLevelsInPage2.GetComponent<Button>().enabled = true;
      }

      /// <summary>
      /// Every sound effect goes through one of these helpers. Each plays only while SoundStatus is
      /// "On", so a missing key (read as "") stays silent; music is controlled separately through
      /// MusicStatus.
      /// </summary>
      public void ClickFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          ClickFx.Play();
        }
      }
      public void LockedFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          LockedFx.Play();
        }
      }
      public void ObjectCommingFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          ObjectCommingFx.Play();
        }
      }
      public void KnifeThrowingFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          KnifeThrowingFx.Play();
        }
      }
      public void CorrectAnswerFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          CorrectAnswerFx.Play();
        }
      }
      public void WrongAnswerFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          WrongAnswerFx.Play();
        }
      }
       public void QuizFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          QuizFx.Play();
        }
      }
       /// <summary>
       /// Same gate as the other helpers, for the check-quiz sound.
       /// </summary>
       public void CheckQuizFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          CheckQuizFx.Play();
        }
      }
       public void AnswerRealTrueFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
         AnswerRealTrueFx.Play();
        }
      }
       public void AnswerRealFalseFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
         AnswerRealFalseFx.Play();
        }
      }
      public void AnswerCakeTrueFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          AnswerCakeTrueFx.Play();
        }
      }
      public void AnswerCakeFalseFxPlay () 
      {
        if(PlayerPrefs.GetString("SoundStatus") == "On")
        {
          AnswerCakeFalseFx.Play();
        }
      }
}
