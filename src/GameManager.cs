/*
 * Coordinates the main menu, the level and story level selection panels, and the in-game UI, and
 * runs each level's lifecycle. Level ids are held as strings such as "Level12"; ids below 10000
 * are regular levels and ids of 10000 and above are story levels, and nearly every method branches
 * on that split. Entry methods set the static level and status flags, call ResetGame to prepare
 * the slicing controller and the in-game UI, and then slide panels in and out with DOTween.
 * ShowSettlement turns a finished slice into a star result, saved progress and tracking events.
 * QuitGame and GoToNextLevel then return to a panel or move on to the following level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameManager : PBase
{
    /// <summary>
    /// Read by Update: the level timer only advances while this is true.
    /// </summary>
    public static bool IsForeground = true;
    /// <summary>
    /// Current level id in the form "Level" + number. Methods recover the number by removing
    /// "Level" and parsing the rest, so any other format makes int.Parse throw.
    /// </summary>
    public static string CurrentLevel = "Level1";
    public static bool IsShopping = false;

    private Slicer2DController _gameController;
    private GamePlayMainUI _gamePlayMainUI;
    private LoginPanel _loginPanel;
    private LevelPanel _levelPanel;
    private StoryLevelPanel _storyLevelPanel;
    /// <summary>
    /// Status flags are static so other classes can read them without a reference; ResetGame and
    /// ShowSettlement rewrite most of them for each level.
    /// </summary>
    public static bool IsBackFromGame = false;
    /// <summary>
    /// Set to true by ShowSettlement or QuitGame. It stops the level timer and keeps QuitGame from
    /// tracking a level end twice. ResetGame clears it.
    /// </summary>
    public static bool IsFinishLevel = false;
    public static bool IsNeedMinusLife = false;

    /// <summary>
    /// Duration in seconds of every panel slide below. All paired tweens use it, so two panels move
    /// in step.
    /// </summary>
    private float _tweenTime = 0.3f;
    private bool b_ShowBanner = true;
    /// <summary>
    /// Seconds spent in the current level. ResetGame sets it to zero, Update adds to it, and it is
    /// reported in the level end and energy events.
    /// </summary>
    private float _levelDuration = 0;   // level 时间

    public static bool IsPlayingFreeRewardVideo = false;
    public static bool IsPlayingInterstitialVideo = false;

    public static bool IsDebugFreeHint = false;

    /// <summary>
    /// Set in SuperAwake. The last instance to wake replaces any earlier one.
    /// </summary>
    public static GameManager Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Gold for the most recent result, filled by ShowSettlement before any of the level's saved
    /// records change.
    /// </summary>
    public static int CurrentLevelRewardGold = 0;
    public static bool IsPassLevel = false;
    public static bool IsFailed = false;

    /// <summary>
    /// Finds the scene objects by name and caches their components. Only the login panel is left
    /// visible; the level, story and in-game panels start hidden. A missing child simply leaves its
    /// field null, but "Canvas" itself must exist or Find returns null and the next call throws.
    /// </summary>
    protected override void SuperAwake()
    {
        base.SuperAwake();

        Instance = this;

        // The slicing controller is optional here; every later use outside the tracking and
        // back-navigation paths is guarded by a null check.
        GameObject newSliceRoot = GameObject.Find("SlicingController");
        if (newSliceRoot != null)
        {
            _gameController = newSliceRoot.GetComponent<Slicer2DController>();
        }
        
        Transform canvasTransform = GameObject.Find("Canvas").GetComponent<Transform>();

        Transform loginTransform = canvasTransform.Find("LoginPanel");
        if (loginTransform != null)
        {
            _loginPanel = loginTransform.GetComponent<LoginPanel>();
            _loginPanel.gameObject.SetActive(true);
        }

        Transform levelTransform = canvasTransform.Find("LevelPanel");
        if(levelTransform != null)
        {
            _levelPanel = levelTransform.GetComponent<LevelPanel>();
            _levelPanel.gameObject.SetActive(false);
        }

        Transform storyLevelTransform = canvasTransform.Find("StoryLevelPanel");
        if (storyLevelTransform != null)
        {
            _storyLevelPanel = storyLevelTransform.GetComponent<StoryLevelPanel>();
            _storyLevelPanel.gameObject.SetActive(false);
        }
        
        Transform gamePlayMainUITransform = canvasTransform.transform.Find("GamePlayMainUI");
        if (gamePlayMainUITransform != null)
        {
            _gamePlayMainUI = gamePlayMainUITransform.GetComponent<GamePlayMainUI>();
            _gamePlayMainUI.gameObject.SetActive(false);
        }

        // Resets one PlayerPrefs fail flag per regular level on every launch. The keys run from 1
        // up to the template count, so a count of 3 clears the keys ending in 1, 2 and 3.
        for(int i = 1 ;i <= BLevelCutTemplate.Dic().Count; i++)
        {
            PlayerPrefs.SetInt("FiftyFifty_LevelFail" + i, 0);
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Subscribes to SliceComplete in Start rather than Awake. The subscription is paired with the
    /// removal in SuperDestroy, so a destroyed manager gets no further callbacks.
    /// </summary>
    protected override void SuperStart()
    {
        Common.PlayBackground("BGM:bg");

        if (_gameController != null)
        {
            _gameController.SliceComplete += OnSliceComplete;
        }
    }

    /// <summary>
    /// Drops the handler before releasing the controller reference; if the order were reversed, the
    /// subscription would be kept and the destroyed object would still receive SliceComplete.
    /// </summary>
    protected override void SuperDestroy()
    {
        _gamePlayMainUI = null;

        if (_gameController != null)
        {
            _gameController.SliceComplete -= OnSliceComplete;
            _gameController = null;
        }
    }

    // 重置关卡，对应概念：初始化关卡
    public void ResetGame(bool isClearHelpLine, bool showInsertAds, bool needMinusLife, AdsManager.EInserType type = AdsManager.EInserType.LevelFail, bool skipBlackScreen = false)
    {
        // Parses the numeric id. "Level7" gives 7 and "Level10003" gives 10003.
        int levelId = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        // IsPassLevel starts out true for a new attempt. ShowSettlement later sets it from the
        // real star count.
        GameManager.IsPassLevel = true;
        GameManager.IsFinishLevel = false;
        GameManager.IsNeedMinusLife = needMinusLife;
        GameManager.IsFailed = false;
        _levelDuration = 0;

        // Counted on every reset, including retries after a failure, so the played count grows
        // with each attempt and not only with each new level.
        GameData.AddLevelPlayedCount(levelId);

        if (_gameController != null)
        {
            // Input stays disabled after Init. Re-enabling it is left to other code, so a new
            // level cannot be sliced during the black screen or the panel slide.
            _gameController.Init(isClearHelpLine, skipBlackScreen);
            _gameController.SetEnableClick(false);
        }

        if (_gamePlayMainUI != null)
        {
            // The UI is locked before Init and the black screen, so no button acts on a
            // half-initialised level.
            _gamePlayMainUI.SetLockUI(true);

            _gamePlayMainUI.Init(isClearHelpLine, skipBlackScreen);

            _gamePlayMainUI.ShowBlackScreen(showInsertAds, type, skipBlackScreen);
        }

        if (needMinusLife && GameData.IsOnlyLifeVersion())
        {
            // When the count is full before the decrement, the refill timer is started from now;
            // this must run before ModLivesCount(-1), or the count would already be one short and
            // the timer would never be set.
            if (GameData.GetLivesCount() == LivesSystem.Instance.MaxLives)
            {
                GameData.SetNextLifeRefillTime(LivesSystem.Instance.NowTimeSeconds() + LivesSystem.Instance.LifeRefillTime);
            }
            GameData.ModLivesCount(-1);
        }
    }

    /// <summary>
    /// Accumulates frame time per frame unless the level is finished or the app is in the
    /// background. For example, 60 frames of about 0.0167 s add roughly one second.
    /// </summary>
    void Update()
    {
        if (!IsFinishLevel && IsForeground)
        {
            _levelDuration += Time.deltaTime;
        }
    }

    public float GetLevelDuration()
    {
        return _levelDuration;
    }
    /// <summary>
    /// Does not set CurrentLevel; ResetGame reads whatever value it already holds. A life is spent
    /// only in the lives version.
    /// </summary>
    public void StartLevelFromLevelPanel()
    {
        _loginPanel.gameObject.SetActive(false);
        _gamePlayMainUI.gameObject.SetActive(true);
        this.ResetGame(true, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail);

        ShowGamePlayMainUIFromLevelPanel();
    }

    /// <summary>
    /// Always passes needMinusLife as false, so starting a story level from its panel never spends
    /// a life.
    /// </summary>
    public void StartLevelFromStoryLevelPanel()
    {
        _loginPanel.gameObject.SetActive(false);
        _gamePlayMainUI.gameObject.SetActive(true);
        this.ResetGame(true, false, false, AdsManager.EInserType.LevelFail);

        ShowGamePlayMainUIFromStoryLevelPanel();
    }
    

    /// <summary>
    /// Starts the highest playable regular level directly from the main menu. The login panel is
    /// set active here and is only hidden when ShowGamePlayMainUIFromLoginPanel finishes its slide.
    /// </summary>
    public void StartLevelFromLoginPanel()
    {
        _loginPanel.gameObject.SetActive(true);
        _levelPanel.gameObject.SetActive(false);
        _gamePlayMainUI.gameObject.SetActive(true);
        _storyLevelPanel.gameObject.SetActive(false);

        // Must be set before ResetGame, which parses CurrentLevel for the played count.
        CurrentLevel = "Level" + GameData.GetMaxPlayableLevel();

        RenveVanHelper.Level = int.Parse(CurrentLevel.Replace("Level", string.Empty));
        // The second argument differs by entry path: this path passes 1, GoToNextLevel passes 3
        // and DelayReset passes 8.
        RenveVanHelper.Track("levelStart", 1);

        this.ResetGame(true, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail);

        ShowGamePlayMainUIFromLoginPanel();
    }

    public LoginPanel GetLoginPanel()
    {
        return _loginPanel;
    }
    public LevelPanel GetLevelPanel()
    {
        return _levelPanel;
    }

    public StoryLevelPanel GetStoryLevelPanel()
    {
        return _storyLevelPanel;
    }
        

    public GamePlayMainUI GetGamePlayMainUI()
    {
        return _gamePlayMainUI;
    }

    public Slicer2DController GetGameController()
    {
        return _gameController;
    }

    /// <summary>
    /// Leaves a level without finishing it. Input is disabled and any pending settlement is
    /// cancelled first, so a result cannot pop up over the panel being shown.
    /// </summary>
    public void QuitGame(bool isUnlockNewChapter)
    {
        if ((bool)_gameController)
        {
            _gameController.SetEnableClick(false);
            _gameController.CancelShowSettlement();
        }
        
        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        // The IsFinishLevel guard makes the end event fire at most once per attempt. If
        // ShowSettlement has already finished the level, quitting only navigates.
        if (!IsFinishLevel)
        {
            IsFinishLevel = true;
            RenveVanHelper.Level = level;

            if (level < 10000)
            {
                // Passes the constant 5 where ShowSettlement passes the star result, along with
                // whether any help points were used, the best stored result (4 when crowned), the
                // played count, the time and the pass status.
                RenveVanHelper.Track("levelEnd", 5, _gameController.GetHelpPointList().Count > 0 ? 1 : 0,
                   GameData.GetSingleLevelCrown(level) == 1 ? 4 : GameData.GetSingleLevelStar(level), GameData.GetLevelPlayedCount(level),
                   _levelDuration, GameData.GetLevelPassStatus(level));
            }
            else
            {
                RenveVanHelper.Track("storyEnd", Instance.GetLevelDuration(), 5, _gameController.GetHelpPointList().Count > 0 ? 1 : 0);
            }
        }

        // Routes by id range: regular levels return to the level panel and story ids return to the
        // story panel.
        if(level < 10000)
        {
            BackToLevelPanel(isUnlockNewChapter);
        }
        else
        {
            BackToStoryLevelPanel();
        }
    }

    /// <summary>
    /// Advances CurrentLevel by one within the same id range. For example, with 50 regular levels,
    /// level 49 moves to 50, while level 50 returns to the level panel.
    /// </summary>
    public void GoToNextLevel()
    {
        int curPlayerLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        if(curPlayerLevel < 10000)
        {
            int levelCount = BLevelCutTemplate.Dic().Count;
            if (curPlayerLevel < levelCount)
            {
                GameManager.CurrentLevel = "Level" + (curPlayerLevel + 1);
                RenveVanHelper.Level = curPlayerLevel + 1;

                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 3);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }
                // The ad flag is true and needMinusLife is false, so moving on after a win never
                // spends a life, whatever version is running.
                this.ResetGame(true, true, false, AdsManager.EInserType.LevelSuccessNext);

                // Only the regular-level branch offers a tutorial on advance; the story branch
                // below does not call ShowTutorial.
                ShowTutorial(GameManager.CurrentLevel);
            }
            else
            {
                BackToLevelPanel(false);
            }
        }
        else
        {
            int storyLevelCount = StoryLevelCutTemplate.Dic().Count;
            // Story ids are offset by 10000. With 5 story levels, 10003 gives 3 < 5 and moves to
            // 10004, while 10005 gives 5 and returns to the story panel.
            if (curPlayerLevel - 10000 < storyLevelCount)
            {
                // Looks up the next story level's template to see whether it needs a watched video
                // to unlock.
                var template = StoryLevelCutTemplate.Tem("Level" + (curPlayerLevel + 1));
                var enable = template.WatchVideoToUnlock;

                // When the unlock is required and not yet saved, only the unlock dialog is shown.
                // CurrentLevel stays unchanged, so the player remains on the finished level.
                if (enable && !GameData.GetWatchVideoLevelUnlock(curPlayerLevel + 1))
                {
                    API.HideNewCrossHop();
                    UnlockStoryDialog.ShowDialog((curPlayerLevel + 1));
                }
                else
                {
                    GameManager.CurrentLevel = "Level" + (curPlayerLevel + 1);

                    RenveVanHelper.Level = curPlayerLevel + 1;
                    if (RenveVanHelper.Level < 10000)
                    {
                        RenveVanHelper.Track("levelStart", 3);
                    }
                    else
                    {
                        RenveVanHelper.Track("storyStart");
                    }

                    this.ResetGame(true, true, false, AdsManager.EInserType.LevelSuccessNext);
                }
            }
            else
            {
                BackToStoryLevelPanel();
            }
        }

    }

    /// <summary>
    /// SliceComplete handler subscribed in SuperStart; it hands the event args straight to the
    /// in-game UI.
    /// </summary>
    public void OnSliceComplete(System.Object obj, SliceCompleteEventArgs args)
    {
        if (_gamePlayMainUI)
        {
            _gamePlayMainUI.Refresh(args);
        }
    }

    // 显示百分比
    public void ShowSliceResultText(GameObject sceneGo, Vector3 boundsCenter, string percent, float percentHeight)
    {
        // Forwards to the in-game UI and does nothing when no UI was found at startup.
        if (_gamePlayMainUI != null)
        {
            _gamePlayMainUI.ShowSliceResultText(sceneGo , boundsCenter, percent , percentHeight);
        }
    }

    // 显示百分比movetext
    public void MoveSliceResultText(Vector2 pos, string percent)
    {
        if (_gamePlayMainUI != null)
        {
            _gamePlayMainUI.MoveSliceResultText(pos, percent);
        }
    }

    /// <summary>
    /// Turns a finished attempt into a result. It picks the result popup, re-reads the final star
    /// count from the UI, saves progress and records, and sends the tracking events. It returns
    /// early with nothing saved if the UI is missing; if only the controller is missing, the popup
    /// is still shown but nothing is saved.
    /// </summary>
    public void ShowSettlement(int pieces, int star)
    {
        // Computed before the star records below are written, so CalculateRewardGold compares
        // against the level's earlier stored best.
        CurrentLevelRewardGold = CalculateRewardGold(star);

        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        if (_gamePlayMainUI == null)
        {
            return;
        }

        // For results of 1 to 3 stars, when the watch-video popup option is on and the level has
        // no first crown yet, the offer popup is shown instead of the plain settlement. Results of
        // 0 or 4 always get the plain settlement.
        if (star < 4 && star > 0)
        {
            if (GameData.Is3StarPopupWatchVideo() && GameData.GetLevelFirstCrown(level) == 0)
            {
                _gamePlayMainUI.ShowWatchVideoGetPerfect(pieces, star);
            }
            else
            {
                _gamePlayMainUI.ShowSettlement(pieces, star);
            }
        }
        else
        {
            _gamePlayMainUI.ShowSettlement(pieces, star);
        }

        if (_gameController == null)
        {
            return;
        }

        // From here on the star count comes from the UI, not from the argument, so the saved
        // result matches what the UI reports.
        star = _gamePlayMainUI.GetLevelStar();

        GameManager.IsPassLevel = star > 0;

        GameManager.IsFailed = star == 0;

        // Must run after star is re-read so the gray state reflects the final result.
        _gameController.ShowGray(star);

        // Stops Update's timer and makes a later QuitGame skip its level end event.
        IsFinishLevel = true;


        if (star == 0)
        {
            GameData.AddTotalFailCount();
        }

        if (star > 0)
        {
            // Unlocks the next id in the same range. Regular level 10 of 50 sets the max playable
            // level to 11; story level 10002 of 5 story levels sets the story max to 10003.
            if (level < 10000)
            {                
                if (level <= BLevelCutTemplate.Dic().Count)
                {
                    GameData.SetMaxPlayableLevel(level + 1);
                }
            }
            else
            {
                if(level <= 10000 + StoryLevelCutTemplate.Dic().Count)
                {
                    GameData.SetMaxPlayableStoryLevel(level + 1);
                }
            }
            EventTrackingHelper.TrackLevelAchievedEvent(level);

            // Marks a tutorial level finished only on its first win, so the tutorial completion
            // event is tracked once per level.
            if (IsTutorialLevel() && !GameData.GetIsFinishTutorial(level))
            {
                GameData.SetFinishTutorial(level);
                EventTrackingHelper.TrackTutorialCompleteEvent(level.ToString(), "tutorial" + level);
            }
        }


        // 产品哥说的概念 有星看视频获得完美也算完美 , 视频静音等 -- 加判定
        if (!GameData.Is3StarPopupWatchVideo() && star > 0)
        {
            
            // When the popup option is off, any winning result is saved. The crown flag is 1 only
            // for 4 stars.
            if (level < 10000)
            {
                GameData.AddLevelPassCount(level);
                GameData.SetSingleLevelCrown(level, star == 4 ? 1 : 0);
                GameData.SetSingleLevelStar(level, star);
            }
            else
            {
                GameData.AddStoryLevelPassCount(level);
                GameData.SetSingleStoryLevelCrown(level, star == 4 ? 1 : 0);
                GameData.SetSingleStoryLevelStar(level, star);
            }
        }
        else if(star == 4)
        {
            if (level < 10000)
            {
                GameData.AddLevelPassCount(level);
                GameData.SetSingleLevelCrown(level, star == 4 ? 1 : 0);
                GameData.SetSingleLevelStar(level, star);
            }
            else
            {
                GameData.AddStoryLevelPassCount(level);
                GameData.SetSingleStoryLevelCrown(level, star == 4 ? 1 : 0);
                GameData.SetSingleStoryLevelStar(level, star);
            }
        }

        RenveVanHelper.Level = level;
        if (level < 10000)
        {
            // Same event as in QuitGame, but with the real star count. The best result is reported
            // as 4 when the level is crowned and as the stored star count otherwise.
            RenveVanHelper.Track("levelEnd", star,
                    _gameController.GetHelpPointList().Count > 0 ? 1 : 0,
                    GameData.GetSingleLevelCrown(level) == 1 ? 4 : GameData.GetSingleLevelStar(level),
                    GameData.GetLevelPlayedCount(level),
                    _levelDuration, GameData.GetLevelPassStatus(level));
        }
        else
        {
            RenveVanHelper.Track("storyEnd", Instance.GetLevelDuration(), star, _gameController.GetHelpPointList().Count > 0 ? 1 : 0);
        }

        if(star > 0) {
            // Each milestone event fires when the level's pass count is exactly 1. In the branches
            // above, that count only grows when a result is saved, and a story id never matches
            // 20, 30 or 40.
            if (20 == level && GameData.GetLevelPassCount(level) == 1) 
            {
                UnityEngine.Debug.Log("Level 20, EventTrackingHelper.TrackSearchEvent");
                EventTrackingHelper.TrackSearchEvent();
            } else if (30 == level && GameData.GetLevelPassCount(level) == 1) 
            {
                UnityEngine.Debug.Log("Level 30, EventTrackingHelper.TrackAddToWishList");
                EventTrackingHelper.TrackAddToWishList();
            } else if (40 == level && GameData.GetLevelPassCount(level) == 1) 
            {
                UnityEngine.Debug.Log("Level 40, EventTrackingHelper.TrackAddToCartEvent");
                EventTrackingHelper.TrackAddToCartEvent();
            }
        }

        // Reports the energy use with win or loss, time and remaining lives. ResetGame has already
        // taken the life, so the count sent is the one after the decrement.
        if (GameData.IsOnlyLifeVersion())
        {
            Debug.Log("发送生命值消耗事件" + (star > 0 ? "1" : "0") + " 时长 " + _levelDuration + "剩余能量" + GameData.GetLivesCount());
            RenveVanHelper.Level = level;
            RenveVanHelper.Track("useEnergy", star > 0 ? 1 : 0, _levelDuration, GameData.GetLivesCount());

            Dictionary<string, string> paraDic = new Dictionary<string, string>();
            paraDic.Add("level", CurrentLevel.Replace("Level", string.Empty));
            paraDic.Add("isPass", star > 0 ? "1" : "0");
            EventTrackingHelper.TrackEvent("useEnergy", paraDic);
        }

        // Frees assets left unreferenced by the finished level before the next one loads.
        Resources.UnloadUnusedAssets();
    }


    public void ShowInsertAds(AdsManager.EInserType type)
    {
        AdsManager.ShowInsertAds(type, null);
    }

    /// <summary>
    /// Delay of 1 second before retrying. DelayReset is invoked by its name as a string, so
    /// renaming that method breaks both callers without any compile error.
    /// </summary>
    public void AutoResetAfterFail()
    {
        Invoke("DelayReset", 1f);
    }

    /// <summary>
    /// Same retry path with a shorter delay of 0.5 seconds.
    /// </summary>
    public void ResetAfterAddLife()
    {
        Invoke("DelayReset", 0.5f);
    }

    /// <summary>
    /// Retries the current level. The help line is kept because isClearHelpLine is false, an ad may
    /// be shown, and a life is spent in the lives version.
    /// </summary>
    public void DelayReset()
    {
        ResetGame(false, true, GameData.IsOnlyLifeVersion());

        // CurrentLevel is unchanged by ResetGame, so this is the level that was just retried.
        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        RenveVanHelper.Level = level;
        if (RenveVanHelper.Level < 10000)
        {
            RenveVanHelper.Track("levelStart", 8);
        }
        else
        {
            RenveVanHelper.Track("storyStart");
        }

        /// 失败2次，再弹出引导界面
        if (_gamePlayMainUI != null && GameData.GetLevelFailCount(level) >= 2 && IsTutorialLevel())
        {
            ShowTutorial(GameManager.CurrentLevel);
        }
    }

    /// <summary>
    /// Asks the controller to show help, only when a controller was found.
    /// </summary>
    public void ShowHelp()
    {
        if ((bool)_gameController)
        {
            _gameController.ShowHelp();
        }
    }

    /// <summary>
    /// Slides the login panel off to the left while the level panel slides in from the right. Both
    /// panels stay locked until their own tween completes. The login panel is deactivated only
    /// after its slide finishes, so it stays visible while it moves.
    /// </summary>
    public void ShowLevelPanel()
    {
        _loginPanel.SetLockUI(true);

        RectTransform loginPanelRectTrans = _loginPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => loginPanelRectTrans.anchoredPosition3D, value =>
        {
            loginPanelRectTrans.anchoredPosition3D = value;
        },
        new Vector3(-loginPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _loginPanel.SetLockUI(false);
            _loginPanel.gameObject.SetActive(false);
        });

        _levelPanel.gameObject.SetActive(true);

        // Refreshes the level panel before it becomes visible, so the slide shows current
        // progress.
        _levelPanel.RefreshPanel(false);

        _levelPanel.SetLockUI(true);

        RectTransform levelPanelRectTrans = _levelPanel.transform.GetComponent<RectTransform>();

        // Places the level panel one width to the right before the tween, so it always slides in
        // from off screen whatever position it was left at.
        levelPanelRectTrans.anchoredPosition3D = new Vector3(levelPanelRectTrans.rect.width, 0, 0);
        DOTween.To(() => levelPanelRectTrans.anchoredPosition3D, value =>
        {
            levelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _levelPanel.SetLockUI(false);
        }); ;

        Common.OnUIPanelChange();
    }

    /// <summary>
    /// Reverse of ShowLevelPanel: the login panel returns to the origin and the level panel slides
    /// out to the right. The cross promotion is shown only once the login panel has arrived.
    /// </summary>
    public void ShowLoginPanelFromLevelPanel()
    {
        _loginPanel.gameObject.SetActive(true);
        _loginPanel.SetLockUI(true);

        RectTransform loginPanelRectTrans = _loginPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => loginPanelRectTrans.anchoredPosition3D, value =>
        {
            loginPanelRectTrans.anchoredPosition3D = value;
        },
        new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _loginPanel.SetLockUI(false);
            _loginPanel.ShowCrossPromo();
        }); ;

        _levelPanel.SetLockUI(true);

        RectTransform levelPanelRectTrans = _levelPanel.transform.GetComponent<RectTransform>();

        DOTween.To(() => levelPanelRectTrans.anchoredPosition3D, value =>
        {
            levelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(levelPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _levelPanel.SetLockUI(false);
            _levelPanel.gameObject.SetActive(false);
        });

        Common.OnUIPanelChange();
    }

    /// <summary>
    /// Slides the in-game UI in from the right and the level panel out to the left.
    /// </summary>
    public void ShowGamePlayMainUIFromLevelPanel()
    {
        _gamePlayMainUI.gameObject.SetActive(true);

        _gamePlayMainUI.SetLockUI(true);

        RectTransform gamePlayMainUIRectTrans = _gamePlayMainUI.GetComponent<RectTransform>();

        gamePlayMainUIRectTrans.anchoredPosition3D = new Vector3(gamePlayMainUIRectTrans.rect.width, 0, 0);

        // The tutorial is opened before the slide starts and the UI lock is left in place.
        if (IsTutorialLevel())
        {
            ShowTutorial(GameManager.CurrentLevel);
        }

        DOTween.To(() => gamePlayMainUIRectTrans.anchoredPosition3D, value =>
        {
            gamePlayMainUIRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            // On tutorial levels the in-game UI stays locked after the slide; ShowTutorial also
            // locks it, and this method leaves the unlocking to other code.
            if (!IsTutorialLevel())
            {
                _gamePlayMainUI.SetLockUI(false);
            }
        });


        _levelPanel.SetLockUI(true);

        RectTransform levelPanelRectTrans = _levelPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => levelPanelRectTrans.anchoredPosition3D, value =>
        {
            levelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(-levelPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _levelPanel.SetLockUI(false);
            _levelPanel.gameObject.SetActive(false);
        }); ;

        Common.OnUIPanelChange();

    }

    /// <summary>
    /// Same as ShowGamePlayMainUIFromLevelPanel, except that the login panel is the one sliding out
    /// to the left.
    /// </summary>
    public void ShowGamePlayMainUIFromLoginPanel()
    {
        _gamePlayMainUI.gameObject.SetActive(true);

        _gamePlayMainUI.SetLockUI(true);

        RectTransform gamePlayMainUIRectTrans = _gamePlayMainUI.GetComponent<RectTransform>();

        gamePlayMainUIRectTrans.anchoredPosition3D = new Vector3(gamePlayMainUIRectTrans.rect.width, 0, 0);

        if (IsTutorialLevel())
        {
            ShowTutorial(GameManager.CurrentLevel);
        }


        DOTween.To(() => gamePlayMainUIRectTrans.anchoredPosition3D, value =>
        {
            gamePlayMainUIRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            if (!IsTutorialLevel())
            {
                _gamePlayMainUI.SetLockUI(false);
            }
        });


        _loginPanel.SetLockUI(true);

        RectTransform loginPanelRectTrans = _loginPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => loginPanelRectTrans.anchoredPosition3D, value =>
        {
            loginPanelRectTrans.anchoredPosition3D = value;
        },
        new Vector3(-loginPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _loginPanel.SetLockUI(false);
            _loginPanel.gameObject.SetActive(false);
        }); ;
        
        Common.OnUIPanelChange();
    }

    /// <summary>
    /// Returns from a level to the level panel. The panel comes in from the left while the in-game
    /// UI leaves to the right, the opposite direction from entering a level.
    /// </summary>
    public void BackToLevelPanel(bool isUnlockNewChapter)
    {
        // Disables slicing first, so the level cannot be played while its UI slides away.
        _gameController.SetEnableClick(false);

        _levelPanel.gameObject.SetActive(true);

        _levelPanel.SetLockUI(true);

        _levelPanel.RefreshPanel(false);

        RectTransform levelPanelRectTransform = _levelPanel.GetComponent<RectTransform>();
        RectTransform gamePlayMainUIRectTransform = _gamePlayMainUI.transform.GetComponent<RectTransform>();

        levelPanelRectTransform.anchoredPosition3D = new Vector3(-levelPanelRectTransform.rect.width, 0, 0);

        DOTween.To(() => levelPanelRectTransform.anchoredPosition3D, value =>
        {
            levelPanelRectTransform.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _levelPanel.SetLockUI(false);
            // The new-chapter display runs after the panel has finished sliding and been unlocked.
            if (isUnlockNewChapter)
            {
                Debug.LogWarning("关卡选择界面展现解锁新章节");
                _levelPanel.ShowUnlockNewChapter();
            }
        }
        );

        _gamePlayMainUI.SetLockUI(true);
       
        DOTween.To(() => gamePlayMainUIRectTransform.anchoredPosition3D, value =>
        {
            gamePlayMainUIRectTransform.anchoredPosition3D = value;
        },
         new Vector3(gamePlayMainUIRectTransform.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _gamePlayMainUI.SetLockUI(false);
            // Deactivated only after the slide, so the in-game UI stays visible while it leaves
            // the screen.
            _gamePlayMainUI.gameObject.SetActive(false);
        });

        Common.OnUIPanelChange();

    }

    /// <summary>
    /// Story counterpart of BackToLevelPanel. It refreshes with true, where the forward path in
    /// ShowStoryLevelPanel passes false.
    /// </summary>
    public void BackToStoryLevelPanel()
    {
        _gameController.SetEnableClick(false);

        _storyLevelPanel.gameObject.SetActive(true);

        _storyLevelPanel.SetLockUI(true);

        _storyLevelPanel.RefreshPanel(true);

        RectTransform storyLevelPanelRectTrans = _storyLevelPanel.GetComponent<RectTransform>();
        RectTransform gamePlayMainUIRectTransform = _gamePlayMainUI.transform.GetComponent<RectTransform>();

        storyLevelPanelRectTrans.anchoredPosition3D = new Vector3(-storyLevelPanelRectTrans.rect.width, 0, 0);

        DOTween.To(() => storyLevelPanelRectTrans.anchoredPosition3D, value =>
        {
            storyLevelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _storyLevelPanel.SetLockUI(false);
        }
        );

        _gamePlayMainUI.SetLockUI(true);

        DOTween.To(() => gamePlayMainUIRectTransform.anchoredPosition3D, value =>
        {
            gamePlayMainUIRectTransform.anchoredPosition3D = value;
        },
         new Vector3(gamePlayMainUIRectTransform.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _gamePlayMainUI.SetLockUI(false);
            _gamePlayMainUI.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Builds the tutorial panel for the current level. The level argument picks the prefab and
    /// component, but the IsTutorialLevel gate reads the static CurrentLevel. Input and the in-game
    /// UI are locked before the panel is created.
    /// </summary>
    public void ShowTutorial(string level)
    {
        if (IsTutorialLevel())
        {

            if ((bool)_gameController)
            {
                _gameController.SetEnableClick(false);
            }

            if (_gamePlayMainUI != null)
            {
                _gamePlayMainUI.SetLockUI(true);
            }

            UnityEngine.Object loadPrefab = null;

            // Level1 loads "TutorialPanelLevel1", Level4 loads "TutorialPanelLevel25" and Level25
            // loads "TutorialPanelLevel13". Each branch must use the component type matching the
            // prefab it loads, as in the second chain below.
            if (level == "Level1")
            {
                loadPrefab = Resources.Load("UI/Prefab/TutorialPanelLevel1");
            }
            else if (level == "Level4")
            {
                loadPrefab = Resources.Load("UI/Prefab/TutorialPanelLevel25");
            }
            else if (level == "Level25")
            {
                loadPrefab = Resources.Load("UI/Prefab/TutorialPanelLevel13");
            }

            if (loadPrefab != null)
            {
                GameObject tutorialObject = Instantiate(loadPrefab) as GameObject;

                if (tutorialObject != null)
                {
                    // Unity's SetParent keeps the world position by default, so the local position
                    // and scale are reset to make the panel sit at the canvas origin at normal
                    // size.
                    tutorialObject.transform.SetParent(GameObject.Find("Canvas").transform);
                    tutorialObject.transform.localPosition = Vector3.zero;
                    tutorialObject.transform.localScale = Vector3.one;
                    // The panel is created inactive and Init receives CurrentLevel. Showing it is
                    // left to Init or to later code.
                    tutorialObject.SetActive(false);

                    TutorialPanel tutorialPanel = null;
                    if (level == "Level1")
                    {
                        tutorialPanel = tutorialObject.GetComponent<TutorialPanelLevel1>();
                    }
                    else if (level == "Level4")
                    {
                        tutorialPanel = tutorialObject.GetComponent<TutorialPanelLevel25>();
                    }
                    else if (level == "Level25")
                    {
                        tutorialPanel = tutorialObject.GetComponent<TutorialPanelLevel13>();
                    }

                    if (tutorialPanel != null)
                    {
                        tutorialPanel.Init(CurrentLevel);
                    }                       
                }
            }
        }
    }

    /// <summary>
    /// Undoes one slicing step through the controller, only when one exists.
    /// </summary>
    public void RevertOneStep()
    {
        if (_gameController != null)
        {
            _gameController.RevertOneStep();
        }
    }

    /// <summary>
    /// True for levels 1 to 5 and 25, or for every level when the debug flag is set.
    /// </summary>
    public static bool IsFreeHelpLevel()
    {
        if (GameManager.IsDebugFreeHint)
        {
            return true;
        }

        return CurrentLevel == "Level1" || CurrentLevel == "Level2" || CurrentLevel == "Level3" || CurrentLevel == "Level4" || CurrentLevel == "Level5" || CurrentLevel == "Level25";
    }

    /// <summary>
    /// The three ids must match the branches in ShowTutorial, or a tutorial level would lock input
    /// without creating any panel.
    /// </summary>
    public static bool IsTutorialLevel()
    {
        return CurrentLevel == "Level1" || CurrentLevel == "Level4" || CurrentLevel == "Level25";
    }

    /// <summary>
    /// Gold for a result depends on the level's stored gold-star level. With no stored value, a
    /// result earns its full amount: 40, 20, 10 or 5 for 4 to 1 stars, and 0 for no stars. When the
    /// result beats the stored value, the award is the difference between the two full amounts; for
    /// example, 4 stars over a stored 2 gives 40 − 10 = 30. When the result does not beat the
    /// stored value, including a 0-star result, the award is a flat 5.
    /// </summary>
    private int CalculateRewardGold(int star)
    {
        int rewardGold = 0;

        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        int goldStarLevel = GameData.GetSingleLevelGoldStarLevel(level);

        if (goldStarLevel == 0)
        {
            switch (star)
            {
                case 4: rewardGold = 40; break;
                case 3: rewardGold = 20; break;
                case 2: rewardGold = 10; break;
                case 1: rewardGold = 5; break;
            }
        }
        else if (goldStarLevel < star)
        {
            if (star == 4)
            {
                switch (goldStarLevel)
                {
                    case 1: rewardGold = 35; break;
                    case 2: rewardGold = 30; break;
                    case 3: rewardGold = 20; break;
                }
            }
            else if (star == 3)
            {
                switch (goldStarLevel)
                {
                    case 1: rewardGold = 15; break;
                    case 2: rewardGold = 10; break;
                }
            }
            else if (star == 2)
            {
                if (goldStarLevel == 1)
                {
                    rewardGold = 5;
                }
            }
        }
        else
        {
            rewardGold = 5;
        }

        return rewardGold;
    }



    ///// story
    public void ShowStoryLevelPanel()
    {
        _loginPanel.SetLockUI(true);

        RectTransform loginPanelRectTrans = _loginPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => loginPanelRectTrans.anchoredPosition3D, value =>
        {
            loginPanelRectTrans.anchoredPosition3D = value;
        },
        new Vector3(-loginPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _loginPanel.SetLockUI(false);
            _loginPanel.gameObject.SetActive(false);
        });

        _storyLevelPanel.gameObject.SetActive(true);
        _storyLevelPanel.RefreshPanel(false);
        _storyLevelPanel.SetLockUI(true);

        RectTransform storyLevelPanelRectTrans = _storyLevelPanel.transform.GetComponent<RectTransform>();

        storyLevelPanelRectTrans.anchoredPosition3D = new Vector3(storyLevelPanelRectTrans.rect.width, 0, 0);
        DOTween.To(() => storyLevelPanelRectTrans.anchoredPosition3D, value =>
        {
            storyLevelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _storyLevelPanel.SetLockUI(false);
        }); ;
    }

    /// <summary>
    /// Reverse of ShowStoryLevelPanel. The login panel's cross promotion is shown once it has
    /// arrived, and the story panel is deactivated after it slides out to the right.
    /// </summary>
    public void ShowLoginPanelFromStoryLevelPanel()
    {
        _loginPanel.gameObject.SetActive(true);
        _loginPanel.SetLockUI(true);

        RectTransform loginPanelRectTrans = _loginPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => loginPanelRectTrans.anchoredPosition3D, value =>
        {
            loginPanelRectTrans.anchoredPosition3D = value;
        },
        new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _loginPanel.SetLockUI(false);
            _loginPanel.ShowCrossPromo();
        }); ;

        _storyLevelPanel.SetLockUI(true);

        RectTransform storyLevelPanelRectTrans = _storyLevelPanel.transform.GetComponent<RectTransform>();

        DOTween.To(() => storyLevelPanelRectTrans.anchoredPosition3D, value =>
        {
            storyLevelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(storyLevelPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _storyLevelPanel.SetLockUI(false);
            _storyLevelPanel.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Story counterpart of ShowGamePlayMainUIFromLevelPanel, without the tutorial call. The
    /// in-game UI enters from the right and the story panel leaves to the left.
    /// </summary>
    public void ShowGamePlayMainUIFromStoryLevelPanel()
    {
        _gamePlayMainUI.gameObject.SetActive(true);

        _gamePlayMainUI.SetLockUI(true);

        RectTransform gamePlayMainUIRectTrans = _gamePlayMainUI.GetComponent<RectTransform>();

        gamePlayMainUIRectTrans.anchoredPosition3D = new Vector3(gamePlayMainUIRectTrans.rect.width, 0, 0);

        DOTween.To(() => gamePlayMainUIRectTrans.anchoredPosition3D, value =>
        {
            gamePlayMainUIRectTrans.anchoredPosition3D = value;
        },
         new Vector3(0, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            // Same unlock rule as the other entry slides: tutorial level ids leave the UI locked
            // after the slide.
            if (!IsTutorialLevel())
            {
                _gamePlayMainUI.SetLockUI(false);
            }
        });


        _storyLevelPanel.SetLockUI(true);

        RectTransform storyLevelPanelRectTrans = _storyLevelPanel.transform.GetComponent<RectTransform>();
        DOTween.To(() => storyLevelPanelRectTrans.anchoredPosition3D, value =>
        {
            storyLevelPanelRectTrans.anchoredPosition3D = value;
        },
         new Vector3(-storyLevelPanelRectTrans.rect.width, 0, 0),
        _tweenTime).OnComplete(() =>
        {
            _storyLevelPanel.SetLockUI(false);
            _storyLevelPanel.gameObject.SetActive(false);
        }); ;
    }
}
