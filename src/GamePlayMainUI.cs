/*
 * Runs the HUD shown while a slicing level is played. Awake finds every child node once. Init
 * rebuilds the cut and piece counters, the hint button and the chapter bar for each level. Refresh
 * updates the counters after each cut. ShowSettlement and PlayStarBottomAnim show the fail or pass
 * banners and the bottom result bar. Most timing is chained through Invoke by method name, DOTween
 * tweens and coroutines, so renaming a private method breaks the Invoke strings that name it. The
 * shared _isLockUI flag blocks the reset, quit, next-level, help and revert handlers while
 * banners, coin, energy or gift animations run. Update drives a timed hint popup through
 * hintTimeLeft and isHintCountdownStopped.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 手机玩法状态下界面显示逻辑.
/// </summary>
public class GamePlayMainUI : MonoBehaviour
{
    /// <summary>
    /// Length in seconds of the hint popup countdown. Update divides the time left by it to size
    /// the mask: with 4 seconds left the mask is drawn at 0.4 of hintMaskFullWidth.
    /// </summary>
    private const float MaxTime = 10f;
    /// <summary>
    /// Delay in seconds from a failed settlement to AutoResetAfterFail. It comes after the other
    /// steps ShowSettlement schedules on a fail: lose banner at 0.7, fail reason at 1.5,
    /// interstitial at 1.6 and heart at 1.7. The level therefore resets only after all of them have
    /// fired.
    /// </summary>
    private const float DelayResetTime = 1.8f;
    /// <summary>
    /// Animator on the "heart" node. Awake and Init hide it, and PlayBreakHeart shows it for 0.75
    /// seconds before quitting.
    /// </summary>
    private Animator breakHeart;
    private SkeletonAnimation breakHeartSkeletonAnimation;
    private bool _canWatchContinueVideo = true;
    /// <summary>
    /// Coin prefab cloned once per flying coin in ShowGetRewardAnimation. Its Duration also limits
    /// how late in the count-up a new coin may still be spawned.
    /// </summary>
    public CoinAnimation Obj_CoinAnime;
    /// <summary>
    /// Parent of the cloned coins. The start and end points are converted into its local space, so
    /// the coins fly correctly even if this node is moved or scaled.
    /// </summary>
    public Transform Root_CoinAnime;
    /// <summary>
    /// Target icon whose world position is the end point of every coin flight.
    /// </summary>
    public GameObject coinIcon;
    /// <summary>
    /// Hidden template for the percentage labels. ShowSliceResultText clones it and activates only
    /// the clone, so the template must stay inactive in the hierarchy.
    /// </summary>
    private AreaText _areaText;
    /// <summary>
    /// Holds every cloned percentage label. Init, RemoveAreaText and MovePiecesOutOfScreen destroy
    /// its children. The two MoveSliceResult methods find labels by walking its children.
    /// </summary>
    private Transform _areaRoot;

    /// <summary>
    /// Level settings copied in Init from the story or regular template. Refresh and ShowSettlement
    /// return early while it is null, which is the case before the first Init.
    /// </summary>
    private LevelCutTemplateCommon _config;

    private GameObject _top;
    /// <summary>
    /// Grid with one child node per allowed cut. Init shows as many children as TotalCutCount and
    /// hides the rest, so the prefab must hold at least as many children as the largest cut count.
    /// </summary>
    private GameObject _gridCut;
    /// <summary>
    /// Grid with one child node per target piece, sized the same way from TargetNumberOfPieces.
    /// </summary>
    private GameObject _gridPiece;
    private GameObject _topLeft;
    private GameObject _cutRoot;
    private GameObject _pieceRoot;
    /// <summary>
    /// Lucky wheel button. It is hidden during play and slid in from the right by
    /// PlayBottomAnimation in the gold and life versions.
    /// </summary>
    private GameObject _btnLuckyWheel;

    private Text _levelIdText;
    /// <summary>
    /// Shows one of three localized fail reasons. ShowSettlement turns it on 1.5 seconds into a
    /// fail, and Init and MovePiecesOutOfScreen hide it again.
    /// </summary>
    private Text _failReasonText;

    private GameObject _bottom;
    /// <summary>
    /// Node holding the reward gold label. Its world position is the start point of the coin
    /// flights.
    /// </summary>
    private GameObject _coinRoot;
    private GameObject _btnReset;
    private GameObject _btnNextLevel;
    private GameObject _confettiLeftRoot;
    private GameObject _confettiRightRoot;

    private Animator _topAnimator;
    private Animator _bottomAnimator;

    /// <summary>
    /// Number of cut nodes Init made visible, which is the smaller of TotalCutCount and the grid's
    /// child count. With 3 cuts and 6 children it is 3. Refresh walks down from it to mark the cuts
    /// already used.
    /// </summary>
    private int _activeCutNodeCount;
    /// <summary>
    /// Number of piece nodes Init made visible. Refresh and ShowSettlement index the piece grid
    /// only below this count.
    /// </summary>
    private int _activePieceNodeCount;
    /// <summary>
    /// Gate for the reset, quit, next-level, help and revert handlers. It is set by settlements,
    /// the watch-video popup, chapter progress, the coin count-up and the energy fly, and cleared
    /// when those sequences finish or through SetLockUI.
    /// </summary>
    private bool _isLockUI;

    private GameObject buttonRevert;
    private GameObject buttonHelp;
    private GameObject hintMoveTarget;
    private GameObject freeHintText;
    private GameObject hintText;
    private GameObject hintImage;
    private GameObject freeHintImage;

    /// <summary>
    /// Full-screen overlay faded to transparent by ShowBlackScreen. After each fade its color is
    /// set back to black, so the next transition starts opaque.
    /// </summary>
    private Image _whiteImage;

    // 当前玩家的星级.
    private int _levelStar;
    /// <summary>
    /// Piece count from the last settlement. The watch-video and no-thanks handlers replay
    /// ShowSettlement with it after the popup closes.
    /// </summary>
    private int _levelPiece;

    /// <summary>
    /// Hint popup flown from the help button to hintPlayEndTransform by StartHintEffect, and back
    /// again by HintPlayBack.
    /// </summary>
    private Transform hintPlayTransform;
    private Transform hintPlayEndTransform;

    /// <summary>
    /// Bar whose width shrinks with the hint countdown. Its starting size is read in Awake and
    /// restored by ResetHintPlay.
    /// </summary>
    private RectTransform hintMask;
    private GameObject hintTitle;
    private GameObject freeHintTitle;
    private GameObject foreground;
    private GameObject freeForeground;
    private GameObject hintPlayFreeHintNode;
    private Text textHintPlayFreeHint;

    private GameObject btnBack;

    /// <summary>
    /// 屏幕左上角显示当前关卡分段的信息
    /// </summary>
    [HideInInspector]
    public Text GD;

    /// <summary>
    /// Chapter gift bar. Its fill is the number of passed levels divided by a fixed 12, so 9 passed
    /// levels give 0.75.
    /// </summary>
    private Image imageGiftProgress;
    private Text textChapterProgress;
    private Text textLevelText;
    /// <summary>
    /// Hint balloon inside the gift box. MoveGiftHintButton flies and shrinks it onto
    /// hintMoveTarget on the help button.
    /// </summary>
    private Transform giftHintRect;
    private GameObject getGiftButton;

    private GameObject freeHintNumberNode;
    private Text textHintNumber;

    /// <summary>
    /// Hidden by Init for the level and shown again once ShowSettlement runs.
    /// </summary>
    private GameObject gdprButton;

    /// <summary>
    /// 开礼物时的花瓣效果.
    /// </summary>
    private ParticleSystem confettiGift;

    /// <summary>
    /// Banner animators for lose, one to three stars and perfect, plus the chapter gift. Each is
    /// stopped, disabled and hidden by DisableAllUIAnimator. Each is enabled and played from frame
    /// 0 only when it is shown.
    /// </summary>
    private Animator _resultLoseAnimator;
    private Animator _result1StarAnimator;
    private Animator _result2StarAnimator;
    private Animator _result3StarAnimator;
    private Animator _resultPerfectAnimator;
    private Animator _challengeGiftAnimator;

    /// <summary>
    /// 继续倒计时之前用户是否点击了看视频浏览.
    /// </summary>
    private bool _needResumeContinueCountdown;

    /// <summary>
    /// 开始看广告的时间
    /// </summary>
    private float _adStartTime;

    /// <summary>
    /// 广告结束后是否需要恢复.
    /// </summary>
    private bool _needRecover;

    // 关卡结算后显示的购买金币按钮
    private GameObject _btnBuyGold;

    /// <summary>
    /// Player gold label. OnGoldCountUpdate writes the stored total into it, and
    /// ShowGetRewardAnimation counts it up frame by frame before the gold is actually added.
    /// </summary>
    private Text _textPlayerGold;
    private Text textRewardGold;

    private GameObject _btnSkin;
    /// <summary>
    /// Authored anchored positions of the lucky wheel and skin buttons, read in Awake before any
    /// slide-in. Init restores them after PlayBottomAnimation has moved the buttons.
    /// </summary>
    private Vector2 btnLuckyWheelOldPos;
    private Vector2 btnSkinOldPos;

    /// <summary>
    /// Lives counter. Init shows it only in the only-life version, and PlayBottomAnimation can show
    /// it after a pass.
    /// </summary>
    private GameObject lifeNode;
    private Text textLifeCount;
    /// <summary>
    /// Set by Refresh once a cut is made in a level with more than one cut and cuts remain. Cleared
    /// by Init and ShowSettlement. In the only-life version it decides whether quitting or taking
    /// help logs a useEnergy event or adds one life.
    /// </summary>
    private bool shouldShowQuitLevelDialog;

    private GameObject afterBreakHeartNode;
    private Text textAfterBreakHeart;
    private Text textAfterBreakHeartEnd;

    /// <summary>
    /// Cross-promotion anchors offset by DoUIAdaption for tall screens. Of the three, only
    /// crossPromoViewAndroid is handed to API.ShowNewCrossForCenterBottomHop in ShowCrossPromo.
    /// </summary>
    private RectTransform crossPromoViewIpad;
    private RectTransform crossPromoView;
    private RectTransform crossPromoViewAndroid;

    /// <summary>
    /// Seconds left on the hint popup. ResetHintPlay sets it to MaxTime, and Update lowers it only
    /// while the countdown runs.
    /// </summary>
    private float hintTimeLeft;

    /// <summary>
    /// Starts true so Update does not count down before StartHintEffect has flown the popup into
    /// place. It is set true again when time runs out and by ResetHintPlay.
    /// </summary>
    private bool isHintCountdownStopped = true;
    /// <summary>
    /// Authored width of the hint mask, used as the full-time reference by Update and
    /// ResetHintPlay.
    /// </summary>
    private float hintMaskFullWidth;
    private Vector2 hintMaskSize;
    /// <summary>
    /// Energy icon flown from the lives counter to energyFlyEndPos by ShowEnergyFlyAnimation_Reset.
    /// It is hidden again by the reset, next-level and quit completions.
    /// </summary>
    private Transform energyTransform;
    private Transform energyFlyEndPos;
    private Animator energyAnimator;
    private Image imageEnergyNode;
    private Text textEnergyNodeText;

    /// <summary>
    /// Popup that offers a video for the perfect result. It is opened by ShowWatchVideoGetPerfect
    /// and closed by its two button handlers or by Init.
    /// </summary>
    private GameObject goWatchVideoGetPerfect;

    private Animator resultAdspushStarAnimator;

    /// <summary>
    /// Finds every child by hierarchy path, so a renamed or moved child in the prefab makes Find
    /// return null and the following GetComponent or .gameObject throw. The GameData subscriptions
    /// made here are removed in OnDestroy. Without that, the static events would keep calling into
    /// this destroyed component.
    /// </summary>
    private void Awake()
    {
        // 马上增加或减少金币的时候抛出事件，用来刷新金币，免得要手动刷新
        GameData.OnGoldCountUpdate += this.OnGoldCountUpdate;
        // Keeps the lives label in step with GameData without calling it by hand.
        GameData.OnLivesUpdate += this.OnLivesUpdate;

        // The heart stays hidden until PlayBreakHeart shows it.
        this.breakHeart = this.transform.Find("heart").GetComponent<Animator>();
        this.breakHeart.gameObject.SetActive(false);
        this.breakHeartSkeletonAnimation = this.transform.Find("heart/AfterBreakHeartNode/heart").GetComponent<SkeletonAnimation>();
        this.lifeNode = this.transform.Find("Top/LifeNode").gameObject;
        this.lifeNode.SetActive(false);
        this.textLifeCount = this.transform.Find("Top/LifeNode/textLifeCount").GetComponent<Text>();
        this.gdprButton = this.transform.Find("Top/GDPR").gameObject;

        this._top = this.transform.Find("Top").gameObject;
        this.buttonHelp = this.transform.Find("Top/ButtonHelp").gameObject;
        this.hintMoveTarget = this.transform.Find("Top/ButtonHelp/hintMoveTarget").gameObject;
        this.freeHintText = this.transform.Find("Top/ButtonHelp/FreeHintText").gameObject;
        this.hintText = this.transform.Find("Top/ButtonHelp/HintText").gameObject;
        this.hintImage = this.transform.Find("Top/ButtonHelp/HintImage").gameObject;
        this.freeHintImage = this.transform.Find("Top/ButtonHelp/FreeHintImage").gameObject;
        this._topLeft = this.transform.Find("TopLeft").gameObject;
        this._gridCut = this.transform.Find("TopLeft/CutRoot/GridCut").gameObject;
        this._gridPiece = this.transform.Find("TopLeft/PieceRoot/GridPiece").gameObject;
        this._cutRoot = this.transform.Find("TopLeft/CutRoot").gameObject;
        this._pieceRoot = this.transform.Find("TopLeft/PieceRoot").gameObject;
        this._btnLuckyWheel = this.transform.Find("TopLeft/BtnLuckyWheel").gameObject;
        this._btnSkin = this.transform.Find("TopLeft/BtnSkin").gameObject;
        this.buttonRevert = this.transform.Find("TopLeft/ButtonRevert").gameObject;
        this._levelIdText = this.transform.Find("Top/Text_LevelId").GetComponent<Text>();
        this._areaText = this.transform.Find("Text_Area").GetComponent<AreaText>();
        // Only the template is hidden here. Its clones are activated one by one in
        // ShowSliceResultText.
        this._areaText.gameObject.SetActive(false);
        this._areaRoot = this.transform.Find("Text_Area_Root");
        this._failReasonText = this.transform.Find("TopLeft/Text_FailReason").GetComponent<Text>();

        this._bottom = this.transform.Find("Bottom").gameObject;

        this._coinRoot = this.transform.Find("BottomCoin/CoinRoot").gameObject;
        this._btnReset = this.transform.Find("Bottom/BtnReset").gameObject;
        this._btnNextLevel = this.transform.Find("Bottom/BtnNextLevel").gameObject;
        this._confettiLeftRoot = this.transform.Find("Bottom/ConfettiLeftRoot").gameObject;
        this._confettiRightRoot = this.transform.Find("Bottom/ConfettiRightRoot").gameObject;

        // Disabling the bottom animator keeps the result bar from playing until
        // PlayBottomAnimation enables it and picks a state.
        this._bottomAnimator = this._bottom.GetComponent<Animator>();
        this._bottomAnimator.StopPlayback();
        this._bottomAnimator.enabled = false;

        this.btnBack = this.transform.Find("Top/BtnBack").gameObject;

        this._whiteImage = this.transform.Find("WhiteImage").GetComponent<Image>();

        // 点提示的那个动画
        this.hintPlayTransform = this.transform.Find("hintPlay");
        this.hintPlayEndTransform = this.transform.Find("hintPlayEnd");
        this.hintMask = this.transform.Find("hintPlay/mask1").GetComponent<RectTransform>();
        // Copies the mask's authored size. Its width is the 100% reference for the countdown bar.
        this.hintMaskSize = this.hintMask.sizeDelta;
        this.hintMaskFullWidth = this.hintMaskSize.x;
        this.hintTitle = this.transform.Find("hintPlay/hintTitle").gameObject;
        this.freeHintTitle = this.transform.Find("hintPlay/freeHintTitle").gameObject;
        this.foreground = this.transform.Find("hintPlay/foreground").gameObject;
        this.freeForeground = this.transform.Find("hintPlay/freeForeground").gameObject;
        this.hintPlayFreeHintNode = this.transform.Find("hintPlay/FreeHintNumber").gameObject;
        this.textHintPlayFreeHint = this.transform.Find("hintPlay/FreeHintNumber/HintNumber").GetComponent<Text>();

        // 关卡进度条的相关显示
        this.imageGiftProgress = this.transform.Find("Bottom/GiftBar/bar02").GetComponent<Image>();
        this.textChapterProgress = this.transform.Find("Bottom/GiftBar/textChapterProgress").GetComponent<Text>();
        this.textLevelText = this.transform.Find("Bottom/GiftBar/levelText").GetComponent<Text>();

        // 礼物提示的相关显示
        this.giftHintRect = this.transform.Find("Gift/GiftBar/Gift/Box/hint");
        this.getGiftButton = this.transform.Find("Gift/GiftBar/Gift/collectButton").gameObject;

        this.freeHintNumberNode = this.transform.Find("Top/ButtonHelp/FreeHintNumber").gameObject;
        this.textHintNumber = this.transform.Find("Top/ButtonHelp/FreeHintNumber/HintNumber").GetComponent<Text>();

        // GD starts hidden and is not shown anywhere in this class.
        this.GD = this.transform.Find("GD").GetComponent<Text>();
        this.GD.gameObject.SetActive(false);

        this.confettiGift = this.transform.Find("Bottom/GiftBar/confettiGift").GetComponent<ParticleSystem>();

        this._resultLoseAnimator = this.transform.Find("ResultBannerLose").GetComponent<Animator>();
        this._result1StarAnimator = this.transform.Find("ResultBannerPassStar1").GetComponent<Animator>();
        this._result2StarAnimator = this.transform.Find("ResultBannerPassStar2").GetComponent<Animator>();
        this._result3StarAnimator = this.transform.Find("ResultBannerPassStar3").GetComponent<Animator>();
        this._resultPerfectAnimator = this.transform.Find("ResultBannerPerfect").GetComponent<Animator>();
        this._challengeGiftAnimator = this.transform.Find("Gift").GetComponent<Animator>();

        this._btnBuyGold = this.transform.Find("Top/BtnBuyGold").gameObject;
        this._textPlayerGold = this.transform.Find("Top/BtnBuyGold/TextPlayerGold").GetComponent<Text>();

        this.textRewardGold = this.transform.Find("BottomCoin/CoinRoot/TextRewardGold").GetComponent<Text>();

        // Records the buttons' positions before any slide-in changes them, so Init can put them
        // back for the next level.
        this.btnLuckyWheelOldPos = this._btnLuckyWheel.GetComponent<RectTransform>().anchoredPosition;
        this.btnSkinOldPos = this._btnSkin.GetComponent<RectTransform>().anchoredPosition;
        this.afterBreakHeartNode = this.transform.Find("heart").gameObject;
        this.textAfterBreakHeart = this.transform.Find("heart/AfterBreakHeartNode/textAfterBreakHeart").GetComponent<Text>();
        this.textAfterBreakHeartEnd = this.transform.Find("heart/AfterBreakHeartNode_end/textAfterBreakHeart_end").GetComponent<Text>();
        this.energyTransform = this.transform.Find("Energy");
        this.energyFlyEndPos = this.transform.Find("EnergyEndPos");
        this.energyAnimator = this.energyTransform.GetComponent<Animator>();
        this.imageEnergyNode = this.transform.Find("EnergyNode").GetComponent<Image>();
        this.textEnergyNodeText = this.transform.Find("EnergyNode/EnergyNodeText").GetComponent<Text>();

        this.crossPromoViewAndroid = this.transform.Find("CrossPromoViewAndroid").GetComponent<RectTransform>();
        this.crossPromoView = this.transform.Find("CrossPromoView").GetComponent<RectTransform>();
        this.crossPromoViewIpad = this.transform.Find("CrossPromoViewIpad").GetComponent<RectTransform>();

        this.goWatchVideoGetPerfect = this.transform.Find("WatchVideoGetPerfect").gameObject;
        // The perfect-offer star animation stays disabled until ShowWatchVideoGetPerfect enables
        // it and plays a state.
        this.resultAdspushStarAnimator = this.transform.Find("WatchVideoGetPerfect/ResultAdspushStar").GetComponent<Animator>();
        this.resultAdspushStarAnimator.StopPlayback();
        this.resultAdspushStarAnimator.enabled = false;
        // Runs last because it moves _top, _topLeft and the cross-promotion views found above.
        this.DoUIAdaption();
    }

    /// <summary>
    /// 初始化关卡界面.
    /// </summary>
    public void Init(bool isClearHelpLine, bool skipBlackScreen)
    {
        // Clears the per-level flags first. The early returns below then leave the rest of the HUD
        // untouched when there is no GameManager or controller, with only the flags and the level
        // label reset.
        API.HideNewCrossHop();
        this.shouldShowQuitLevelDialog = false;
        this._needRecover = false;
        this._adStartTime = 0;
        this._levelIdText.gameObject.SetActive(true);

        if (GameManager.Instance == null)
        {
            return;
        }

        Slicer2DController controller = GameManager.Instance.GetGameController();
        if (controller == null)
        {
            return;
        }

        this.breakHeart.gameObject.SetActive(false);
        // The lives counter is visible during play only in the only-life version.
        this.lifeNode.SetActive(GameData.IsOnlyLifeVersion());
        this._btnBuyGold.SetActive(false);
        this._btnLuckyWheel.SetActive(false);
        // Returns the buttons to the positions stored in Awake, undoing the slide-in from the last
        // pass.
        this._btnLuckyWheel.GetComponent<RectTransform>().anchoredPosition = this.btnLuckyWheelOldPos;
        this._btnSkin.SetActive(false);
        this._btnSkin.GetComponent<RectTransform>().anchoredPosition = this.btnSkinOldPos;
        this._coinRoot.SetActive(false);
        this._canWatchContinueVideo = true;
        // DOTween.KillAll stops every running tween in the app, not only this UI's. Count-up, fade
        // and fly tweens left from the last level therefore cannot keep writing into nodes that
        // are being reset here.
        DOTween.KillAll();

        // Hides every result banner and the gift before the new level starts.
        this.DisableAllUIAnimator();

        this.gdprButton.SetActive(false);

        // The visible-node counters must be zero before the grid loops below count them again.
        this._levelStar = 0;
        this._levelPiece = 0;
        this._activeCutNodeCount = 0;
        this._activePieceNodeCount = 0;
        this._needResumeContinueCountdown = false;

        // Strips the "Level" prefix to get the number; int.Parse throws FormatException if
        // anything else is left. Numbers above 10000 use six-level story chapters, so 10007 gives
        // ceil(7/6) = 2. Lower numbers use twelve-level chapters, so 25 gives ceil(25/12) = 3.
        int curLv = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        int chapter = 0;
        if (curLv > 10000)
        {
            chapter = Mathf.CeilToInt(((float)(curLv - 10000)) / 6);
        }
        else
        {
            chapter = Mathf.CeilToInt(((float)(curLv)) / 12);
        }

        // ShowChapterProgress adds an override-sorting Canvas to the help button while the gift is
        // open. Removing it here puts the button back in its parent's draw order.
        Canvas buttonCanvas = this.buttonHelp.GetComponent<Canvas>();
        if (buttonCanvas != null)
        {
            Destroy(buttonCanvas);
        }

        // Hides the hint popup and rearms its countdown at MaxTime.
        this.ResetHintPlay();

        // Story levels read StoryLevelCutTemplate. Both remaining branches read BLevelCutTemplate,
        // so any level at or below 10000 gets the same fields copied.
        this._config = new LevelCutTemplateCommon();
        if (curLv > 10000)
        {
            StoryLevelCutTemplate template = StoryLevelCutTemplate.Tem(GameManager.CurrentLevel);
            this._config.SpritePath = template.SpritePath;
            this._config.TotalCutCount = template.TotalCutCount;
            this._config.TargetNumberOfPieces = template.TargetNumberOfPieces;
            this._config.MoveId = template.MoveId;
            this._config.PerfectSliceA1 = template.PerfectSliceA1;
            this._config.PerfectSliceA2 = template.PerfectSliceA2;
            this._config.PerfectSliceB1 = template.PerfectSliceB1;
            this._config.PerfectSliceB2 = template.PerfectSliceB2;
            this._config.PerfectSliceC1 = template.PerfectSliceC1;
            this._config.PerfectSliceC2 = template.PerfectSliceC2;
        }
        else if (!GameData.IsNewFirst32Levels())
        {
            BLevelCutTemplate template = BLevelCutTemplate.Tem(GameManager.CurrentLevel);
            this._config.SpritePath = template.SpritePath;
            this._config.TotalCutCount = template.TotalCutCount;
            this._config.TargetNumberOfPieces = template.TargetNumberOfPieces;
            this._config.MoveId = template.MoveId;
            this._config.PerfectSliceA1 = template.PerfectSliceA1;
            this._config.PerfectSliceA2 = template.PerfectSliceA2;
            this._config.PerfectSliceB1 = template.PerfectSliceB1;
            this._config.PerfectSliceB2 = template.PerfectSliceB2;
            this._config.PerfectSliceC1 = template.PerfectSliceC1;
            this._config.PerfectSliceC2 = template.PerfectSliceC2;
        }
        else
        {
            BLevelCutTemplate template = BLevelCutTemplate.Tem(GameManager.CurrentLevel);
            this._config.SpritePath = template.SpritePath;
            this._config.TotalCutCount = template.TotalCutCount;
            this._config.TargetNumberOfPieces = template.TargetNumberOfPieces;
            this._config.MoveId = template.MoveId;
            this._config.PerfectSliceA1 = template.PerfectSliceA1;
            this._config.PerfectSliceA2 = template.PerfectSliceA2;
            this._config.PerfectSliceB1 = template.PerfectSliceB1;
            this._config.PerfectSliceB2 = template.PerfectSliceB2;
            this._config.PerfectSliceC1 = template.PerfectSliceC1;
            this._config.PerfectSliceC2 = template.PerfectSliceC2;
        }

        // The vertical offset is -210 on iPhone X series screens and -130 elsewhere. It is applied
        // to TopLeft and to every result banner, so the banners line up with the counters they
        // replace.
        Vector3 top = new Vector3(0, -210.0f, 0);
        if (!Common.IsIphoneXSeries())
        {
            top = new Vector3(0, -130.0f, 0);
        }

        this._topLeft.GetComponent<RectTransform>().anchoredPosition3D = top;
        this._resultLoseAnimator.GetComponent<RectTransform>().anchoredPosition3D = top;
        this._result1StarAnimator.GetComponent<RectTransform>().anchoredPosition3D = top;
        this._result2StarAnimator.GetComponent<RectTransform>().anchoredPosition3D = top;
        this._result3StarAnimator.GetComponent<RectTransform>().anchoredPosition3D = top;
        this._resultPerfectAnimator.GetComponent<RectTransform>().anchoredPosition3D = top;

        if (this._config != null)
        {
            int total = this._config.TotalCutCount;

            // Example: TotalCutCount 3 with 6 children shows children 0 to 2, hides 3 to 5 and
            // counts 3. Child 2, the last visible one, gets TweenScale to mark the next cut to
            // use. Every child is reset with Init, including the hidden ones.
            for (int i = 0; i < this._gridCut.transform.childCount; ++i)
            {
                if (total > i)
                {
                    this._activeCutNodeCount++;
                }

                this._gridCut.transform.GetChild(i).gameObject.SetActive(total > i);
                GameUICutNode node = this._gridCut.transform.GetChild(i).GetComponent<GameUICutNode>();
                node.Init();

                if (i == total - 1)
                {
                    node.TweenScale();
                }
            }

            // Piece nodes follow the same rule as the cut nodes, without a highlight on any of
            // them.
            int count = this._config.TargetNumberOfPieces;

            for (int i = 0; i < this._gridPiece.transform.childCount; ++i)
            {
                if (count > i)
                {
                    this._activePieceNodeCount++;
                }

                this._gridPiece.transform.GetChild(i).gameObject.SetActive(count > i);
                GameUIPieceNode node = this._gridPiece.transform.GetChild(i).GetComponent<GameUIPieceNode>();
                node.Init();
            }
        }

        // On a regular level the label and badge depend on free hints. With one or more free
        // hints, the free label and the count badge show; otherwise the normal hint label shows
        // and the badge is hidden with "0". A free-help level shows the free image and label and
        // no badge.
        if (!GameManager.IsFreeHelpLevel())
        {
            if (GameData.GetFreeHintCount() > 0)
            {
                this.freeHintText.SetActive(true);
                this.hintText.SetActive(false);
            }
            else
            {
                this.freeHintText.SetActive(false);
                this.hintText.SetActive(true);
            }

            this.hintImage.SetActive(true);
            this.freeHintImage.SetActive(false);

            if (GameData.GetFreeHintCount() > 0)
            {
                this.freeHintNumberNode.SetActive(true);
                this.textHintNumber.text = GameData.GetFreeHintCount() + string.Empty;
            }
            else
            {
                this.textHintNumber.text = "0";
                this.freeHintNumberNode.SetActive(false);
            }
        }
        else
        {
            this.freeHintText.SetActive(true);
            this.hintText.SetActive(false);
            this.hintImage.SetActive(false);
            this.freeHintImage.SetActive(true);
            this.freeHintNumberNode.SetActive(false);
        }

        List<List<Vector2f>> helpPointList = controller.GetHelpPointList();

        // The help button shows only when the controller has no help points, that is when no help
        // drawing is already on screen, and the level is not a tutorial.
        bool canHelp = helpPointList.Count == 0 && !GameManager.IsTutorialLevel();
        this.buttonHelp.SetActive(canHelp);

        RectTransform buttonHelpRect = this.buttonHelp.GetComponent<RectTransform>();
        // The help button sits lower, at y -217 instead of -63, in the only-life version, where
        // the lives counter is also shown.
        if (GameData.IsOnlyLifeVersion())
        {
            buttonHelpRect.anchoredPosition3D = new Vector3(-111, -217, 0);
        }
        else
        {
            buttonHelpRect.anchoredPosition3D = new Vector3(-111, -63, 0);
        }

        // Both branches do the same thing. Once GameData holds two or more failures for this level
        // and no help is showing, the count goes back to 0 and the hint popup flies out 0.8
        // seconds later. ShowSettlement adds one per fail, so the popup comes on the Init after
        // every second counted failure.
        if (!GameManager.IsFreeHelpLevel())
        {
            if (GameData.GetLevelFailCount(curLv) >= 2 && helpPointList.Count == 0)
            {
                GameData.SetLevelFailCount(curLv, 0);
                this.Invoke("StartHintEffect", 0.8f);
            }
        }
        else
        {
            if (GameData.GetLevelFailCount(curLv) >= 2 && helpPointList.Count == 0)
            {
                GameData.SetLevelFailCount(curLv, 0);
                this.Invoke("StartHintEffect", 0.8f);
            }
        }

        // Example: 9 levels passed in the chapter gives fill 0.75 and the text "9/12". The
        // denominator stays 12 for story levels too.
        int progressVal = GameData.GetChapterPassedLevelsCount(curLv);
        this.imageGiftProgress.fillAmount = progressVal / 12f;

        string chapterTitle = string.Empty;
        if (curLv > 10000)
        {
            // The chapter computed above picks the title from the story or regular chapter table.
            chapterTitle = StoryChapterTemplate.Tem(chapter).titleTheme;
        }
        else
        {
            chapterTitle = ChapterTemplate.Tem(chapter).titleTheme;
        }

        this.textChapterProgress.text = progressVal + "/" + 12;
        this.textLevelText.text = chapterTitle;
        this.btnBack.SetActive(true);
        this.buttonRevert.SetActive(false);
        this._whiteImage.gameObject.SetActive(false);

        // The localized text looked up with key 1003 is put before the number. Story numbers are
        // shown minus 10000, so 10007 is displayed as 7.
        if (curLv <= 10000)
        {
            this._levelIdText.text = StringsTemplate.Tem("@" + 1003).text + curLv;
        }
        else
        {
            this._levelIdText.text = StringsTemplate.Tem("@" + 1003).text + (curLv - 10000);
        }

        // Confetti from PlayCrownAni is removed at once with DestroyImmediate. The loop walks
        // backwards because each removal shifts the indices of the later children.
        for (int i = this._confettiLeftRoot.transform.childCount - 1; i >= 0; --i)
        {
            DestroyImmediate(this._confettiLeftRoot.transform.GetChild(i).gameObject);
        }

        for (int i = this._confettiRightRoot.transform.childCount - 1; i >= 0; --i)
        {
            DestroyImmediate(this._confettiRightRoot.transform.GetChild(i).gameObject);
        }

        this._bottomAnimator.StopPlayback();
        this._bottomAnimator.enabled = false;
        this._bottom.SetActive(false);
        this._cutRoot.SetActive(true);
        this._pieceRoot.SetActive(true);
        this._failReasonText.gameObject.SetActive(false);
        // Percentage labels from the last attempt are destroyed. Destroy is deferred to the end of
        // the frame, so childCount does not drop inside this loop.
        for (int i = this._areaRoot.childCount - 1; i >= 0; --i)
        {
            GameObject.Destroy(this._areaRoot.GetChild(i).gameObject);
        }

        // Stops and hides the gift confetti, then closes the perfect offer popup and disables its
        // animator.
        this.confettiGift.Stop();
        this.confettiGift.gameObject.SetActive(false);

        // 关掉看视频拿 3 星的结算界面.
        this.goWatchVideoGetPerfect.SetActive(false);
        this.resultAdspushStarAnimator.StopPlayback();
        this.resultAdspushStarAnimator.enabled = false;
    }

    /// <summary>
    /// Ignores the passed count and reads the stored total from GameData. The null check covers
    /// events that arrive before Awake has found the label.
    /// </summary>
    private void OnGoldCountUpdate(int count)
    {
        if (this._textPlayerGold != null)
        {
            this._textPlayerGold.text = GameData.GetGoldCount().ToString();
        }
    }

    /// <summary>
    /// Writes the label as "lives/max", for example "3/5", from GameData and the LivesSystem
    /// singleton.
    /// </summary>
    private void OnLivesUpdate(int count)
    {
        if (this.textLifeCount != null)
        {
            this.textLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        }
    }

    /// <summary>
    /// Unsubscribes the same handlers added in Awake, so the static GameData events stop calling
    /// this object once it is gone.
    /// </summary>
    private void OnDestroy()
    {
        GameData.OnGoldCountUpdate -= this.OnGoldCountUpdate;
        GameData.OnLivesUpdate -= this.OnLivesUpdate;
    }

    /// <summary>
    /// Each banner is null-checked, stopped, disabled and hidden. Showing a banner later requires
    /// enabling its animator and calling Play again.
    /// </summary>
    private void DisableAllUIAnimator()
    {
        if (this._resultLoseAnimator != null)
        {
            this._resultLoseAnimator.StopPlayback();
            this._resultLoseAnimator.enabled = false;
            this._resultLoseAnimator.gameObject.SetActive(false);
        }

        if (this._result1StarAnimator != null)
        {
            this._result1StarAnimator.StopPlayback();
            this._result1StarAnimator.enabled = false;
            this._result1StarAnimator.gameObject.SetActive(false);
        }

        if (this._result2StarAnimator != null)
        {
            this._result2StarAnimator.StopPlayback();
            this._result2StarAnimator.enabled = false;
            this._result2StarAnimator.gameObject.SetActive(false);
        }

        if (this._result3StarAnimator != null)
        {
            this._result3StarAnimator.StopPlayback();
            this._result3StarAnimator.enabled = false;

            this._result3StarAnimator.gameObject.SetActive(false);
        }

        if (this._resultPerfectAnimator != null)
        {
            this._resultPerfectAnimator.StopPlayback();
            this._resultPerfectAnimator.enabled = false;
            this._resultPerfectAnimator.gameObject.SetActive(false);
        }

        if (this._challengeGiftAnimator != null)
        {
            this._challengeGiftAnimator.StopPlayback();
            this._challengeGiftAnimator.enabled = false;
            this._challengeGiftAnimator.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示关卡说明.
    /// </summary>
    public void ShowLevelRequirement()
    {
        // Shows the cut and piece counters again and reapplies Init's rule for the help button.
        // Unlike Init it needs GameManager.Instance to be non-null, or the call throws.
        this._cutRoot.SetActive(true);
        this._pieceRoot.SetActive(true);

        Slicer2DController controller = GameManager.Instance.GetGameController();
        if (controller != null)
        {
            List<List<Vector2f>> helpPointList = controller.GetHelpPointList();

            bool canHelp = helpPointList.Count == 0 && !GameManager.IsTutorialLevel();
            this.buttonHelp.SetActive(canHelp);
        }
    }

    /// <summary>
    /// Applied once from Awake: it shifts Top and TopLeft clear of the notch area on iPhone X
    /// series and moves crossPromoView down 30.
    /// </summary>
    private void DoUIAdaption()
    {
        // 全面屏，对 UI 布局上方区域进行适，避开刘海
        if (Common.IsIphoneXSeries())
        {
            RectTransform topRectTrans = this._top.GetComponent<RectTransform>();
            topRectTrans.anchoredPosition3D = new Vector3(0, -80, 0);

            RectTransform topLeftRectTrans = this._topLeft.GetComponent<RectTransform>();
            topLeftRectTrans.anchoredPosition3D = new Vector3(0, -210, 0);

            Vector3 newPos = this.crossPromoView.anchoredPosition3D;
            this.crossPromoView.anchoredPosition3D = newPos + new Vector3(0, -30, 0);
        }

        // 18:9 的屏幕，像平板一样更靠下显示。
        if ((float)(Screen.height) / (float)(Screen.width) >= 2f)
        {
            Vector3 newPos = this.crossPromoViewAndroid.anchoredPosition3D;
            this.crossPromoViewAndroid.anchoredPosition3D = newPos + new Vector3(0, 150, 0);
        }
    }

    /// <summary>
    /// 游戏中每次剪完刷新界面显示.
    /// </summary>
    public void Refresh(SliceCompleteEventArgs args)
    {
        // Called after each cut with the cuts left and the current piece count, and updates the
        // cut and piece grids from them.
        if (GameManager.Instance != null)
        {
            if (this._config == null)
            {
                return;
            }

            int total = this._config.TotalCutCount;
            // Undo shows only while a level allowing more than one cut still has cuts left. That
            // same condition marks the level as touched for the quit and help handlers.
            if (total > 1 && args.SliceCountLeft != 0)
            {
                this.shouldShowQuitLevelDialog = true;
                this.buttonRevert.SetActive(true);
            }
            else
            {
                this.buttonRevert.SetActive(false);
            }

            if (args.SliceCountLeft == 0)
            {
                this.buttonHelp.SetActive(false);
            }

            // Example: 5 visible cut nodes and SliceCountLeft 3 mark nodes 4 and 3 as used. Node 2
            // then gets TweenScale as the next cut. With SliceCountLeft 0 every node is marked and
            // none is highlighted.
            for (int i = this._activeCutNodeCount - 1; i >= args.SliceCountLeft; --i)
            {
                GameUICutNode node = this._gridCut.transform.GetChild(i).GetComponent<GameUICutNode>();
                node.SetShowUseGo();
            }

            if (args.SliceCountLeft >= 1)
            {
                GameUICutNode node = this._gridCut.transform.GetChild(args.SliceCountLeft - 1).GetComponent<GameUICutNode>();
                node.TweenScale();
            }

            int count = this._config.TargetNumberOfPieces;

            // Example: target 4, all 4 nodes visible and 3 pieces cut mark nodes 3, 2 and 1 as
            // used. Max(0, …) keeps the lower bound at 0 when there are more pieces than the
            // target, so every node is marked then.
            for (int i = this._activePieceNodeCount - 1; i >= Mathf.Max(0, count - args.Pieces); --i)
            {
                GameUIPieceNode node = this._gridPiece.transform.GetChild(i).GetComponent<GameUIPieceNode>();
                node.SetShowUseGo();
            }
        }
    }

    public void ShowBackButton()
    {
        this.btnBack.SetActive(true);
    }

    /// <summary>
    /// 显示大家看到的转场动画.
    /// </summary>
    public void ShowBlackScreen(bool showInsertAds, AdsManager.EInserType type, bool skipBlackScreen)
    {
        // Ends a level transition. It unlocks the UI, enables clicks on the controller and fades
        // the overlay out. In the only-life version it also plays the energy drop effect.
        if (GameManager.Instance == null)
        {
            return;
        }

        Slicer2DController controller = GameManager.Instance.GetGameController();
        if (controller == null)
        {
            return;
        }

        this.SetLockUI(false);

        controller.SetEnableClick(true);
        if (GameManager.IsTutorialLevel())
        {
            // Tutorial levels draw their help right away.
            controller.ShowHelp();
        }

        if (this._whiteImage != null)
        {
            this._whiteImage.gameObject.SetActive(true);

            // The overlay fades from its current color to fully transparent over 1 second after a
            // 0.1 second delay. Clicks are re-enabled on completion unless this is a tutorial
            // level.
            DOTween.To(() => this._whiteImage.color, (value) => this._whiteImage.color = value, new Color(0, 0, 0, 0), 1f).SetDelay(0.1f)
                .OnComplete(() =>
                {
                    if (!GameManager.IsTutorialLevel())
                    {
                        controller.SetEnableClick(true);
                    }

                    this._whiteImage.gameObject.SetActive(false);
                    // Setting the color back to opaque black here lets the next ShowBlackScreen
                    // fade start from a covered screen.
                    this._whiteImage.color = Color.black;

                    // 显示体力的节点
                    if (!GameData.IsOnlyLifeVersion())
                    {
                        this.imageEnergyNode.gameObject.SetActive(false);
                        this.textEnergyNodeText.gameObject.SetActive(true);
                    }
                    else
                    {
                        this.imageEnergyNode.gameObject.SetActive(true);
                        this.imageEnergyNode.color = Color.white;
                        // Each energy tween is killed by id before it restarts. Calling this again
                        // mid-fade then restarts the tween instead of leaving two competing tweens
                        // on the same node.
                        DOTween.Kill("imageEnergyNodeTweenColor");
                        DOTween.To(() => this.imageEnergyNode.color, (value) => this.imageEnergyNode.color = value, new Color(1, 1, 1, 0), 0.6f).SetEase(Ease.Linear)
                            .SetId("imageEnergyNodeTweenColor");
                        // The energy image moves from y 270 to 370 over 0.6 seconds while it and
                        // its label fade from opaque to transparent.
                        this.imageEnergyNode.rectTransform.localPosition = new Vector3(0, 270, 0);
                        DOTween.Kill("imageEnergyNodeTweenPos");
                        DOTween.To(() => this.imageEnergyNode.rectTransform.localPosition, (value) => this.imageEnergyNode.rectTransform.localPosition = value, new Vector3(0, 370, 0), 0.6f).SetEase(Ease.Linear)
                            .SetId("imageEnergyNodeTweenPos");
                        this.textEnergyNodeText.gameObject.SetActive(true);
                        this.textEnergyNodeText.color = Color.black;
                        DOTween.Kill("textEnergyNodeTextTweenColor");
                        DOTween.To(() => this.textEnergyNodeText.color, (value) => this.textEnergyNodeText.color = value, new Color(0, 0, 0, 0), 0.6f).SetEase(Ease.Linear)
                            .SetId("textEnergyNodeTextTweenColor");
                    }
                });
        }
    }

    /// <summary>
    /// 显示切片的面积比例文字.
    /// </summary>
    public void ShowSliceResultText(GameObject sceneGo, Vector3 boundsCenter, string percent, float percentHeight)
    {
        // Clones the hidden template for one piece and ties it to that piece's scene object. The
        // clone is parented under _areaRoot at 0.7 scale before it is shown.
        AreaText text = Instantiate(this._areaText);
        text.SetTargetPiece(sceneGo);
        text.GetText().rectTransform.SetParent(this._areaRoot);
        text.GetText().rectTransform.localScale = new Vector3(0.7f, 0.7f, 1);
        text.gameObject.SetActive(true);

        // The percent string must be an integer followed by "%": "35%" parses to 35, while "35.5%"
        // throws FormatException.
        int targetPercent = int.Parse(percent.Replace("%", string.Empty));
        int shownPercent = 0;
        // After 0.1 seconds the label counts up from 0 to the target while growing from 0.7 to
        // full scale. Both take 0.9 × percentHeight seconds, so percentHeight 1 gives 0.9 seconds.
        DOTween.To(() => shownPercent, (value) =>
        {
            shownPercent = value;
            text.GetText().text = shownPercent + "%";
        }, targetPercent, 0.9f * percentHeight).SetDelay(0.1f);

        DOTween.To(() => text.GetText().rectTransform.localScale, (value) => text.GetText().rectTransform.localScale = value, new Vector3(1, 1, 1), 0.9f * percentHeight).SetDelay(0.1f);

        // Maps the piece's world center to the main camera's screen point, then to the local space
        // of the object named "Canvas". That object must exist and be active for Find to return
        // it.
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Camera.main.WorldToScreenPoint(boundsCenter), canvas.worldCamera, out pos);
        text.GetText().rectTransform.localPosition = pos;
    }

    /// <summary>
    /// 按照边界中心点来移动结果文字的显示位置.
    /// </summary>
    public void MoveSliceResultTextAfterScale(GameObject targetPiece, Vector3 boundsCenter)
    {
        // Labels are matched to the piece by scene object name, so pieces sharing a name all move.
        // Each match tweens over 0.5 seconds to the new center and to 0.75 scale.
        for (int i = 0; i < this._areaRoot.childCount; i++)
        {
            AreaText text = this._areaRoot.GetChild(i).GetComponent<AreaText>();
            if (targetPiece.name == text.GetTargetPiece().name)
            {
                Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
                Vector2 pos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Camera.main.WorldToScreenPoint(boundsCenter), canvas.worldCamera, out pos);

                DOTween.To(() => text.GetText().rectTransform.localPosition, (value) => text.GetText().rectTransform.localPosition = value, new Vector3(pos.x, pos.y, 0), 0.5f);

                DOTween.To(() => text.GetText().transform.localScale, (value) => text.GetText().transform.localScale = value, new Vector3(0.75f, 0.75f, 0.75f), 0.5f);
            }
        }
    }

    /// <summary>
    /// 按照显示的位置来移动每个切片文字的显示位置.
    /// </summary>
    public void MoveSliceResultText(Vector2 pos, string percent)
    {
        // Labels are matched by their current text. Every label reading the same value, for
        // example two "25%" labels, is shifted by pos over 0.2 seconds.
        for (int i = 0; i < this._areaRoot.childCount; i++)
        {
            Text text = this._areaRoot.GetChild(i).GetComponent<Text>();
            if (text.text == percent)
            {
                DOTween.To(() => text.rectTransform.localPosition,
                (value) => text.rectTransform.localPosition = value,
                new Vector3(text.rectTransform.localPosition.x + pos.x, text.rectTransform.localPosition.y + pos.y, 0),
                0.2f);
            }
        }
    }

    /// <summary>
    /// 显示看视频获取 完美 3 星奖励的界面.
    /// </summary>
    public void ShowWatchVideoGetPerfect(int pieces, int star)
    {
        // Locks the UI and stores the star and piece result. The watch-video and no-thanks buttons
        // later finish the settlement from these values.
        this._isLockUI = true;
        this._levelStar = star;

        this._levelPiece = pieces;

        // 加一个看视频 3 星的界面.
        this.goWatchVideoGetPerfect.SetActive(true);
        this.resultAdspushStarAnimator.StopPlayback();
        this.resultAdspushStarAnimator.enabled = true;
        // The state name is built from the star count: star 2 plays "ResultAdspushStar2". The
        // animator needs a state for every star value passed in.
        this.resultAdspushStarAnimator.Play("ResultAdspushStar" + star, 0, 0);
    }

    /// <summary>
    /// 显示切片结果.
    /// </summary>
    public void ShowSettlement(int pieces, int star)
    {
        // Locks the buttons and stores the result. It then clears the touched flag and hides help
        // and undo, so none of them act on the finished attempt.
        this._isLockUI = true;
        this._levelStar = star;
        this._levelPiece = pieces;
        this.shouldShowQuitLevelDialog = false;
        this.buttonHelp.SetActive(false);
        this.buttonRevert.SetActive(false);
        this.gdprButton.SetActive(true);

        this.ResetHintPlay();

        if (GameData.IsLifeVersion())
        {
            this._levelIdText.gameObject.SetActive(false);
        }

        bool showHelping = false;
        if (GameManager.Instance != null)
        {
            Slicer2DController controller = GameManager.Instance.GetGameController();
            if (controller != null)
            {
                showHelping = controller.IsShowingHelp();
            }
        }

        int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        // The return on a null config comes after the lock and state changes above, so the UI
        // stays locked in that case.
        if (this._config == null)
        {
            return;
        }

        // Star 0 is a failure. A wrong piece count takes the first branch and the right count with
        // too large a size difference takes the second. Both branches add one to the level's fail
        // count and schedule AutoResetAfterFail.
        if (star == 0)
        {
            // Every visible piece node shows the wrong mark, whether there were too many pieces or
            // too few.
            if (this._config.TargetNumberOfPieces != pieces)
            {
                // wrong piece count.
                Common.PlaySoundEffect("SFX:pieceWrong");
                for (int i = this._activePieceNodeCount - 1; i >= 0; --i)
                {
                    GameUIPieceNode node = this._gridPiece.transform.GetChild(i).GetComponent<GameUIPieceNode>();
                    node.ShowWrong();
                }

                // Only the fail reason differs between too many and too few pieces. The banner is
                // at 0.7 seconds, the reason at 1.5, the interstitial at 1.6 if either
                // interstitial mode is on, and the heart at 1.7 in the only-life version.
                if (this._config.TargetNumberOfPieces < pieces)
                {
                    // too many pieces.
                    this.Invoke("DelayShowFailReasonTooMany", 1.5f);
                    this.Invoke("DelayShowResultBannerLose", 0.7f);
                    if (GameData.IsPlayInterstitialBeforeShowButtons() || GameData.IsPlayInterstitialAfterPressButtons())
                    {
                        this.Invoke("DelayShowInsertAd", 1.6f);
                    }

                    if (GameData.IsOnlyLifeVersion())
                    {
                        this.Invoke("DelayShowBreakHeart", 1.7f);
                    }
                }
                else
                {
                    this.Invoke("DelayShowResultBannerLose", 0.7f);
                    if (GameData.IsOnlyLifeVersion())
                    {
                        this.Invoke("DelayShowBreakHeart", 1.7f);
                    }

                    if (GameData.IsPlayInterstitialBeforeShowButtons() || GameData.IsPlayInterstitialAfterPressButtons())
                    {
                        this.Invoke("DelayShowInsertAd", 1.6f);
                    }

                    this.Invoke("DelayShowFailReasonNeedMore", 1.5f);
                }

                // This counter feeds Init's rule that two or more recorded failures launch the
                // hint popup.
                int failCount = GameData.GetLevelFailCount(currentLevel);
                GameData.SetLevelFailCount(currentLevel, failCount + 1);
                if (GameData.IsOnlyLifeVersion())
                {
                    this.Invoke("AutoResetAfterFail", DelayResetTime);
                }
                else
                {
                    this.Invoke("AutoResetAfterFail", DelayResetTime);
                }
            }
            else
            {
                // too big difference
                Common.PlaySoundEffect("SFX:lose");
                // Uses the same timeline as the piece-count failures, with the size-difference
                // reason text.
                this.Invoke("DelayShowFailReasonTooBigDifference", 1.5f);
                this.Invoke("DelayShowResultBannerLose", 0.7f);
                if (GameData.IsOnlyLifeVersion())
                {
                    this.Invoke("DelayShowBreakHeart", 1.7f);
                }

                if (GameData.IsPlayInterstitialBeforeShowButtons() || GameData.IsPlayInterstitialAfterPressButtons())
                {
                    this.Invoke("DelayShowInsertAd", 1.6f);
                }

                int failCount = GameData.GetLevelFailCount(currentLevel);
                GameData.SetLevelFailCount(currentLevel, failCount + 1);

                if (GameData.IsOnlyLifeVersion())
                {
                    this.Invoke("AutoResetAfterFail", DelayResetTime);
                }
                else
                {
                    this.Invoke("AutoResetAfterFail", DelayResetTime);
                }
            }
        }
        else
        {
            // A pass hides the back button and both counters, then plays the banner matching the
            // star. Star 4 plays the perfect banner, and a value outside 1 to 4 plays no banner.
            Common.PlaySoundEffect("SFX:win");
            this.btnBack.SetActive(false);
            this._cutRoot.SetActive(false);
            this._pieceRoot.SetActive(false);
            switch (star)
            {
                case 1:
                    this._result1StarAnimator.gameObject.SetActive(true);
                    this._result1StarAnimator.enabled = true;
                    this._result1StarAnimator.Play("ResultBannerPassStar1", 0, 0);
                    break;
                case 2:
                    this._result2StarAnimator.gameObject.SetActive(true);
                    this._result2StarAnimator.enabled = true;
                    this._result2StarAnimator.Play("ResultBannerPassStar2", 0, 0);
                    break;
                case 3:
                    this._result3StarAnimator.gameObject.SetActive(true);
                    this._result3StarAnimator.enabled = true;
                    this._result3StarAnimator.Play("ResultBannerPassStar3", 0, 0);
                    break;
                case 4:
                    this._resultPerfectAnimator.gameObject.SetActive(true);
                    this._resultPerfectAnimator.enabled = true;
                    this._resultPerfectAnimator.Play("ResultBannerPerfect", 0, 0);
                    break;
            }

            // The chapter bar updates 2.6 seconds later, after the banner has had time to play.
            this.Invoke("ShowChapterProgress", 2.6f);
        }
    }

    /// <summary>
    /// Restarts tweens with id "continue" only when _needResumeContinueCountdown is set. Init
    /// clears that flag.
    /// </summary>
    public void ResumeContinueCountdown()
    {
        if (this._needResumeContinueCountdown)
        {
            DOTween.Play("continue");
            this._canWatchContinueVideo = true;
        }
    }

    /// <summary>
    /// Runs the bottom result bar coroutine. It is started on this component, so disabling or
    /// destroying this object stops it.
    /// </summary>
    public void PlayStarBottomAnim(int star)
    {
        this.StartCoroutine(this.PlayBottomAnimation(star));
    }

    public void ShowChapterProgress()
    {
        // Cancels any pending delayed call. When this is called directly before the 2.6 second
        // Invoke from ShowSettlement, it then runs only once.
        this.CancelInvoke("ShowChapterProgress");

        this._isLockUI = true;

        int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        if (currentLevel < 10000)
        {
            // open a new gift in animation.
            int passedLevelCount = GameData.GetChapterPassedLevelsCount(currentLevel);
            // The bar animates only if the passed count grew since Init set the fill. Example: 11
            // passed at Init gives 0.9167, and 12 now gives 1.0, tweened over 0.3 seconds.
            float previousFillAmount = this.imageGiftProgress.fillAmount;
            float finalFillAmount = passedLevelCount / 12f;

            if (previousFillAmount < finalFillAmount)
            {
                DOTween.Kill("opengift", false);
                DOTween.To(() => this.imageGiftProgress.fillAmount, (value) => this.imageGiftProgress.fillAmount = value, finalFillAmount, 0.3f)
                    .SetId("opengift")
                    .OnComplete(() =>
                    {
                        // Example: level 24 is in chapter ceil(24/12) = 2. 24 % 12 is 0 and is
                        // shown as 12, giving "12/12". Level 25 gives "1/12".
                        int currentChapter = Mathf.CeilToInt(currentLevel / 12f);
                        string chapterTitle = ChapterTemplate.Tem(currentChapter).titleTheme;
                        int remainLevel = currentLevel % 12;
                        if (remainLevel == 0)
                        {
                            remainLevel = 12;
                        }

                        this.textChapterProgress.text = remainLevel + "/" + 12;
                        this.textLevelText.text = chapterTitle;

                        // The gift opens on the last level of a chapter, and only while the
                        // chapter's hint count is 0. AddChapterHintCount below makes it non-zero,
                        // so each chapter's gift is given once.
                        if (remainLevel == 12 && GameData.GetChapterHintCount(currentChapter) == 0)
                        {
                            API.HideNewCrossHop();
                            this._challengeGiftAnimator.gameObject.SetActive(true);
                            this._challengeGiftAnimator.enabled = true;
                            this._challengeGiftAnimator.Play("OpenGift", 0, 0);

                            this.buttonHelp.SetActive(true);
                            this.freeHintNumberNode.SetActive(true);
                            this.textHintNumber.text = GameData.GetFreeHintCount().ToString();

                            // The added Canvas with override sorting at order 40 draws the help
                            // button above the gift overlay. Init destroys this Canvas for the
                            // next level.
                            Canvas canvas = this.buttonHelp.AddComponent<Canvas>();
                            canvas.overrideSorting = true;
                            canvas.sortingOrder = 40;

                            // 显示按钮时判断，已经给予过的不再给予
                            GameData.AddChapterHintCount(currentChapter);
                        }
                        else
                        {
                            // The UI stays locked after the gift opens. MoveGiftHintButton and
                            // HideGiftAnimatorAfterMove unlock it once the hint has been
                            // collected.
                            this._isLockUI = false;
                        }
                    });
            }
            else
            {
                this._isLockUI = false;
            }
        }
        else
        {
            // Story levels show the completion dialog on every sixth level, such as 10006 or
            // 10012. Each level's dialog is shown only once, as recorded in GameData.
            if ((currentLevel - 10000) % 6 == 0 && !GameData.GetStoryCompleteDialogIsShown(currentLevel))
            {
                GameData.SetStoryCompleteDialogShown(currentLevel);
                API.HideNewCrossHop();
                StoryCompleteDialog.ShowDialog();
            }

            this._isLockUI = false;
        }
    }

    /// <summary>
    /// 金币版本下上报未评价关卡的点赞事件.
    /// </summary>
    public void ShowRewardGold()
    {
        // Runs when the lucky wheel slide-in finishes. It sends the event only for levels with no
        // remark record, that is a record of 0.
        if (GameData.IsGoldVersion() || GameData.IsLifeVersion())
        {
            int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
            if (GameData.GetSingleLevelRemarkRecord(level) == 0)
            {
                RenveVanHelper.Track("thumbUpDown", 0, string.Empty);
            }
        }
    }

    public void ShowConfettiGift()
    {
        Common.PlaySoundEffect("SFX:openGift");
    }

    /// <summary>
    /// Handles the gift's collect button. It grants one free hint and hides the button, then flies
    /// the hint balloon onto the help button over 0.5 seconds while shrinking it to 0.55. Both
    /// tweens are killed by id first, so a second tap restarts them.
    /// </summary>
    public void MoveGiftHintButton()
    {
        this._isLockUI = true;
        GameData.ModFreeHintCount(1);
        this._challengeGiftAnimator.StopPlayback();
        this._challengeGiftAnimator.enabled = false;
        this.getGiftButton.SetActive(false);

        // 送出去的提示小气球的移动动画
        DOTween.Kill("giftHintPosTween", false);
        DOTween.To(() => this.giftHintRect.position, (value) => this.giftHintRect.position = value, this.hintMoveTarget.transform.position, 0.5f)
            .SetId("giftHintPosTween").OnComplete(() => { this.HideGift(); });
        // change the scaling size as well
        DOTween.Kill("giftHintScaleTween", false);
        DOTween.To(() => this.giftHintRect.localScale, (value) => this.giftHintRect.localScale = value, new Vector3(0.55f, 0.55f, 1.0f), 0.5f).SetId("giftHintScaleTween");
    }

    /// <summary>
    /// Shows the new free hint count on the help button and rearms the hint popup.
    /// </summary>
    private void HideGift()
    {
        this.textHintNumber.text = GameData.GetFreeHintCount() + string.Empty;
        this.ResetHintPlay();
        Common.PlaySoundEffect("Common:button");

        // Resets the per-level "FiftyFifty_LevelFail" keys for 1 through the number of regular
        // levels, then saves PlayerPrefs.
        for (int i = 1; i <= BLevelCutTemplate.Dic().Count; i++)
        {
            PlayerPrefs.SetInt("FiftyFifty_LevelFail" + i, 0);
        }

        PlayerPrefs.Save();
        // The gift animator is hidden 0.3 seconds later, after the balloon has settled.
        this.Invoke("HideGiftAnimatorAfterMove", 0.3f);
    }

    /// <summary>
    /// Hides the help button and gift. Finishing level 12 in the watch-video unlock version opens
    /// the story mode dialog with 10001; any other case shows the cross promotion. In both cases
    /// the lock set by ShowChapterProgress is released.
    /// </summary>
    private void HideGiftAnimatorAfterMove()
    {
        this.buttonHelp.SetActive(false);
        this._challengeGiftAnimator.StopPlayback();
        this._challengeGiftAnimator.enabled = false;
        this._challengeGiftAnimator.gameObject.SetActive(false);

        int curLv = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        if (curLv == 12 && GameData.IsWatchVideoUnlockVersion())
        {
            API.HideNewCrossHop();
            StoryModeOpenDialog.ShowDialog(10001);
        }
        else
        {
            this.ShowCrossPromo();
        }

        this._isLockUI = false;
    }

    /// <summary>
    /// Waits 0.6 seconds, unlocks and then quits through QuitGame(true), which other paths here
    /// never pass.
    /// </summary>
    private IEnumerator ShowUnlockNewChapter()
    {
        yield return new WaitForSeconds(0.6f);

        this._isLockUI = false;

        if (GameManager.Instance != null)
        {
            Debug.LogWarning("新章节解锁等待结束, 正式执行");
            GameManager.Instance.QuitGame(true);
        }
    }

    /// <summary>
    /// Builds the bottom result bar after a pass: buttons, gold or lives display, animator state,
    /// cross promotion and confetti. It then starts the notice and rating step.
    /// </summary>
    private IEnumerator PlayBottomAnimation(int star)
    {
        // In the before-buttons interstitial mode, the ad is requested first and the buttons
        // appear 0.2 seconds later.
        if (GameData.IsPlayInterstitialBeforeShowButtons())
        {
            this.DelayShowInsertAd();
            yield return new WaitForSeconds(0.2f);
        }

        this._bottomAnimator.StopPlayback();
        this._bottom.SetActive(true);
        this._btnNextLevel.SetActive(true);
        this._btnNextLevel.transform.localScale = Vector3.one;
        this._btnReset.SetActive(true);
        this._btnReset.transform.localScale = Vector3.one;
        this._cutRoot.SetActive(false);
        this._pieceRoot.SetActive(false);
        this.btnBack.SetActive(true);
        // Scale zero hides the bar for a frame. ShowNoticeAndRate restores it one frame later, so
        // the animator state chosen below is set before the bar becomes visible.
        this._bottom.transform.localScale = Vector3.zero;

        // Same test as ShowChapterProgress: the bar variant plays only when the passed count has
        // grown past the current fill.
        bool showProgressBar = false;
        int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        int passedLevelCount = GameData.GetChapterPassedLevelsCount(currentLevel);
        float previousFillAmount = this.imageGiftProgress.fillAmount;
        float finalFillAmount = passedLevelCount / 12f;
        if (previousFillAmount < finalFillAmount)
        {
            showProgressBar = true;
        }

        // Help points on the controller mean help was used for this attempt, which selects the
        // perfect bar variant below.
        bool isHelping = false;
        if (GameManager.Instance != null)
        {
            Slicer2DController controller = GameManager.Instance.GetGameController();
            if (controller != null)
            {
                List<List<Vector2f>> helpPointList = controller.GetHelpPointList();
                if (helpPointList.Count > 0)
                {
                    isHelping = true;
                }
            }
        }

        // In the gold and life versions the bar also shows the lives counter (life version only)
        // and the gold button with the reward amount. It also slides in the extra buttons and
        // starts the coin count-up.
        if (GameData.IsGoldVersion() || GameData.IsLifeVersion())
        {
            this.lifeNode.SetActive(GameData.IsLifeVersion());
            this.textLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;

            // Removes leftover children named "CoinAnimation(Clone)", the name Unity gives clones
            // of a prefab called CoinAnimation, walking backwards through the gold button's
            // children.
            for (int i = this._btnBuyGold.transform.childCount - 1; i > 0; i--)
            {
                Transform tran = this._btnBuyGold.transform.GetChild(i);
                if (tran != null && tran.name == "CoinAnimation(Clone)")
                {
                    GameObject.Destroy(tran.gameObject);
                }
            }

            this._btnBuyGold.SetActive(true);
            this._coinRoot.SetActive(true);
            this.textRewardGold.text = GameManager.CurrentLevelRewardGold.ToString();

            // 转盘和皮肤按钮从右侧滑入
            RectTransform btnLuckyWheelRectTrans = this._btnLuckyWheel.GetComponent<RectTransform>();
            // Slide-in example: a button 200 wide starts at x 200, off to the right, and tweens to
            // x 0 over 0.3 seconds. Init puts it back at its stored position.
            btnLuckyWheelRectTrans.anchoredPosition = new Vector2(btnLuckyWheelRectTrans.rect.width, btnLuckyWheelRectTrans.anchoredPosition.y);
            this._btnLuckyWheel.SetActive(true);
            DOTween.To(() => btnLuckyWheelRectTrans.anchoredPosition, (value) => btnLuckyWheelRectTrans.anchoredPosition = value, new Vector2(0, btnLuckyWheelRectTrans.anchoredPosition.y), 0.3f)
                .OnComplete(this.ShowRewardGold);

            RectTransform btnSkinRectTrans = this._btnSkin.GetComponent<RectTransform>();
            btnSkinRectTrans.anchoredPosition = new Vector2(btnSkinRectTrans.rect.width, btnSkinRectTrans.anchoredPosition.y);
            this._btnSkin.SetActive(true);
            DOTween.To(() => btnSkinRectTrans.anchoredPosition, (value) => btnSkinRectTrans.anchoredPosition = value, new Vector2(0, btnSkinRectTrans.anchoredPosition.y), 0.3f);

            // The coin count-up starts at the reward node and locks the UI for about one second.
            this.StartCoroutine(this.ShowGetRewardAnimation(GameManager.CurrentLevelRewardGold, this._coinRoot.transform.position));
        }

        if (GameData.IsOnlyLifeVersion())
        {
            this.lifeNode.SetActive(true);
            this.textLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        }

        // In the gold version the bar animation waits 1.5 seconds, until the coin count-up has
        // finished.
        if (GameData.IsGoldVersion())
        {
            yield return new WaitForSeconds(1.5f);
        }

        // The bottom animator was disabled in Awake and Init, and is only enabled here just before
        // a state is played.
        this._bottomAnimator.enabled = true;

        // For one to three stars, the animator state depends on whether the chapter bar grew,
        // whether help was used and whether this is a free-help level. The bar variants show the
        // cross promotion after 0.7 seconds and the others after 0.3.
        if (star >= 1 && star <= 3)
        {
            if (showProgressBar)
            {
                if (isHelping)
                {
                    this.Invoke("ShowCrossPromo", 0.7f);
                    this._bottomAnimator.Play("ResultBottomBarPerfect", 0, 0);
                }
                else if (GameManager.IsFreeHelpLevel())
                {
                    this.Invoke("ShowCrossPromo", 0.7f);
                    this._bottomAnimator.Play("ResultBottomBarCrownFree", 0, 0);
                }
                else
                {
                    this.Invoke("ShowCrossPromo", 0.7f);
                    this._bottomAnimator.Play("ResultBottomBarCrownAds", 0, 0);
                }
            }
            else if (isHelping)
            {
                UnityEngine.Debug.Log("播放动画名字ResultBottomPerfect");
                this.Invoke("ShowCrossPromo", 0.3f);
                this._bottomAnimator.Play("ResultBottomPerfect", 0, 0);
            }
            else if (GameManager.IsFreeHelpLevel())
            {
                this.Invoke("ShowCrossPromo", 0.3f);
                this._bottomAnimator.Play("ResultBottomCrownFree", 0, 0);
            }
            else
            {
                this.Invoke("ShowCrossPromo", 0.3f);
                this._bottomAnimator.Play("ResultBottomCrownAds", 0, 0);
            }
        }
        else if (star == 4)
        {
            UnityEngine.Debug.Log("播放完美音效");
            Common.PlaySoundEffect("SFX:applause");
            if (showProgressBar)
            {
                UnityEngine.Debug.Log("播放动画名字ResultBottomBarPerfect");
                this.Invoke("ShowCrossPromo", 0.7f);
                this._bottomAnimator.Play("ResultBottomBarPerfect", 0, 0);
            }
            else
            {
                UnityEngine.Debug.Log("播放动画名字ResultBottomPerfect");
                this.Invoke("ShowCrossPromo", 0.7f);
                this._bottomAnimator.Play("ResultBottomPerfect", 0, 0);
            }

            this.PlayCrownAni();
        }

        // This step must follow the state selection above, because it reveals the bar by restoring
        // its scale.
        this.StartCoroutine(this.ShowNoticeAndRate());
    }

    /// <summary>
    /// Always anchors the cross promotion to crossPromoViewAndroid, whatever the device.
    /// </summary>
    public void ShowCrossPromo()
    {
        API.ShowNewCrossForCenterBottomHop(0, this.crossPromoViewAndroid);
    }

    /// <summary>
    /// Restores the bar's scale on the next frame, then waits 1.5 seconds. It registers
    /// notifications once, after level 2, using the "register_Notific" key, and asks for a rating
    /// after level 4 every time that level is passed.
    /// </summary>
    private IEnumerator ShowNoticeAndRate()
    {
        yield return null;

        this._bottom.transform.localScale = Vector3.one;

        yield return new WaitForSeconds(1.5f);

        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        if (level == 2 && PlayerPrefs.GetInt("register_Notific", 0) == 0)
        {
            WJUtils.RegisterNotification();
            PlayerPrefs.SetInt("register_Notific", 1);
            PlayerPrefs.Save();
        }

        if (level == 4)
        {
            UnityEngine.Debug.Log("第四关, 弹出评价窗口");
            Common.ShowFirstTimeRate();
        }
    }

    /// <summary>
    /// Does nothing without a GameManager or controller, so the Invoke calls with a delay cannot
    /// throw if the level was torn down.
    /// </summary>
    private void DelayShowInsertAd()
    {
        if (GameManager.Instance != null && GameManager.Instance.GetGameController() != null)
        {
            GameManager.Instance.GetGameController().ShowInsertAd();
        }
    }

    /// <summary>
    /// Swaps the back button and both counters for the lose banner, played from its first frame.
    /// </summary>
    private void DelayShowResultBannerLose()
    {
        this.btnBack.SetActive(false);
        this._cutRoot.SetActive(false);
        this._pieceRoot.SetActive(false);

        this._resultLoseAnimator.gameObject.SetActive(true);
        this._resultLoseAnimator.enabled = true;
        this._resultLoseAnimator.Play("ResultBannerLose", 0, 0);
    }

    public void DelayShowBreakHeart()
    {
    }

    /// <summary>
    /// The three fail reasons differ only in the StringsTemplate key used: 1012 for too many
    /// pieces, 1013 for too few and 1011 for too large a size difference.
    /// </summary>
    private void DelayShowFailReasonTooMany()
    {
        this._failReasonText.gameObject.SetActive(true);
        this._failReasonText.text = StringsTemplate.Tem("@" + 1012).text;
    }

    private void DelayShowFailReasonNeedMore()
    {
        this._failReasonText.gameObject.SetActive(true);
        this._failReasonText.text = StringsTemplate.Tem("@" + 1013).text;
    }

    private void DelayShowFailReasonTooBigDifference()
    {
        this._failReasonText.gameObject.SetActive(true);
        this._failReasonText.text = StringsTemplate.Tem("@" + 1011).text;
    }

    /// <summary>
    /// In the only-life version a failed level resets only if a life is left; with none, the
    /// add-life dialog opens from the fail page instead. Other versions always reset.
    /// </summary>
    private void AutoResetAfterFail()
    {
        if (GameManager.Instance == null)
        {
            return;
        }

        if (GameData.IsOnlyLifeVersion())
        {
            if (GameData.GetLivesCount() > 0)
            {
                GameManager.Instance.AutoResetAfterFail();
            }
            else
            {
                AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelFailPage);
            }
        }
        else
        {
            GameManager.Instance.AutoResetAfterFail();
        }
    }

    /// <summary>
    /// Loads the left and right confetti prefabs under their roots and plays them. A missing prefab
    /// or particle system is skipped, and Init destroys the instances.
    /// </summary>
    protected void PlayCrownAni()
    {
        GameObject confettiGo = WJUtils.InstantiatePrefab("Particles/lahua/confettiLeft", this._confettiLeftRoot);
        if (confettiGo != null)
        {
            ParticleSystem confetti = confettiGo.GetComponent<ParticleSystem>();
            if (confetti != null)
            {
                confetti.Play();
            }
        }

        confettiGo = WJUtils.InstantiatePrefab("Particles/lahua/confettiRight", this._confettiRightRoot);
        if (confettiGo != null)
        {
            ParticleSystem confetti = confettiGo.GetComponent<ParticleSystem>();
            if (confetti != null)
            {
                confetti.Play();
            }
        }
    }

    /// <summary>
    /// Lets other code lock or unlock the button handlers, for example while a dialog is open.
    /// </summary>
    public void SetLockUI(bool isLock)
    {
        this._isLockUI = isLock;
    }

    /// <summary>
    /// Two jobs run each frame. While no star is recorded, the cross promotion is hidden on every
    /// targetFrameRate-th frame, which is once a second at 60. The hint countdown also runs here.
    /// </summary>
    private void Update()
    {
        // 未过关时定期隐藏交叉推广
        if (this._levelStar == 0 && Time.frameCount % Application.targetFrameRate == 0)
        {
            API.HideNewCrossHop();
        }

        // The countdown pauses while an interstitial or a free reward video is playing, so time
        // spent in an ad does not use up the hint offer.
        if (this.isHintCountdownStopped || GameManager.IsPlayingInterstitialVideo || GameManager.IsPlayingFreeRewardVideo)
        {
            return;
        }

        // When time runs out the countdown stops itself before the popup flies back, so this
        // branch fires once.
        this.hintTimeLeft -= Time.deltaTime;
        if (this.hintTimeLeft <= 0)
        {
            this.isHintCountdownStopped = true;
            this.HintPlayBack();
        }
        else
        {
            // The mask width follows the time left: 7.5 of 10 seconds gives 0.75 of the full
            // width.
            float percent = this.hintTimeLeft / MaxTime;
            this.hintMaskSize.x = this.hintMaskFullWidth * percent;
            this.hintMask.sizeDelta = this.hintMaskSize;
        }
    }

    public void RemoveAreaText()
    {
        for (int i = this._areaRoot.childCount - 1; i >= 0; --i)
        {
            GameObject.Destroy(this._areaRoot.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Clears the fail reason and every percentage label. The isPass argument does not change what
    /// it does.
    /// </summary>
    public void MovePiecesOutOfScreen(bool isPass)
    {
        this._failReasonText.gameObject.SetActive(false);
        for (int i = this._areaRoot.childCount - 1; i >= 0; --i)
        {
            GameObject.Destroy(this._areaRoot.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Replays the level. It is blocked while locked, and in the only-life version the add-life
    /// dialog opens when no lives are left.
    /// </summary>
    public void OnClickReset()
    {
        if (this._isLockUI)
        {
            return;
        }

        if (GameData.IsPlayInterstitialAfterPressButtons())
        {
            this.DelayShowInsertAd();
        }

        Singleton<TipsPanel>.Instance.HideTips();
        Common.PlaySoundEffect("Common:button");

        RenveVanHelper.Level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

        if (GameData.IsOnlyLifeVersion() && GameData.GetLivesCount() == 0)
        {
            // go to life shop
            AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelPassPage);
            return;
        }

        // Regular levels send levelStart with a code taken from the star: 1→4, 2→5, 3→6, 4→0.
        // Story levels send storyStart. Star 0 sends nothing.
        switch (this._levelStar)
        {
            case 1:
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 4);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }

                break;
            case 2:
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 5);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }

                break;
            case 3:
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 6);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }

                break;
            case 4:
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 0);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }

                break;
        }

        // The only-life version passes true as the third ResetGame argument; the other versions
        // pass false.
        if (GameManager.Instance != null)
        {
            if (!GameData.IsOnlyLifeVersion())
            {
                GameManager.Instance.ResetGame(false, true, false, AdsManager.EInserType.LevelSuccessReplay, false);
            }
            else
            {
                GameManager.Instance.ResetGame(false, true, true, AdsManager.EInserType.LevelSuccessReplay, false);
            }
        }
    }

    /// <summary>
    /// Leaves the level. The gold version may first run the chapter-unlock sequence. The only-life
    /// version either logs energy use or adds a life. All paths then clear the per-level fail keys.
    /// </summary>
    public void OnClickQuit()
    {
        if (this._isLockUI)
        {
            return;
        }

        API.HideNewCrossHop();

        if (GameData.IsPlayInterstitialAfterPressButtons())
        {
            this.DelayShowInsertAd();
        }

        Singleton<TipsPanel>.Instance.HideTips();
        this.ResetHintPlay();
        Common.PlaySoundEffect("Common:button");

        if (GameManager.Instance != null)
        {
            Slicer2DController controller = GameManager.Instance.GetGameController();
            if (controller != null)
            {
                // Disabling clicks first keeps cuts from landing while the level is being quit.
                controller.SetEnableClick(false);
            }

            int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
            // Gold version unlock: the level must be a multiple of 12 and below the regular level
            // count, the next level must be the highest playable one, and its unlock must not have
            // been shown yet. Example: finishing level 24 with level 25 the maximum opens the
            // unlock sequence once.
            if (GameData.IsGoldVersion())
            {
                // 如果已经已经最大关卡并且没显示
                if (currentLevel % 12 == 0 && currentLevel < BLevelCutTemplate.Dic().Count && GameData.GetMaxPlayableLevel() == currentLevel + 1 && !GameData.GetIsShowUnlock(currentLevel))
                {
                    GameData.SetShowUnlock(currentLevel);
                    this.StartCoroutine(this.ShowUnlockNewChapter());
                }
                else
                {
                    GameManager.Instance.QuitGame(false);
                }
            }
            else if (GameData.IsOnlyLifeVersion())
            {
                // If the attempt was touched, the quit is logged as useEnergy with the level
                // duration and lives left. If not, an unfinished level (star 0) adds one life
                // before quitting.
                if (this.shouldShowQuitLevelDialog)
                {
                    RenveVanHelper.Level = currentLevel;
                    RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                    Dictionary<string, string> properties = new Dictionary<string, string>();
                    properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                    properties.Add("isPass", "0");
                    EventTrackingHelper.TrackEvent("useEnergy", properties);

                    GameManager.Instance.QuitGame(false);
                }
                else
                {
                    if (GameData.IsOnlyLifeVersion() && this._levelStar == 0)
                    {
                        GameData.ModLivesCount(1);
                    }

                    GameManager.Instance.QuitGame(false);
                }
            }
            else
            {
                GameManager.Instance.QuitGame(false);
            }

            // Resets the regular and story fail keys. The story loop stops one short of the story
            // level count.
            for (int i = 1; i <= BLevelCutTemplate.Dic().Count; i++)
            {
                PlayerPrefs.SetInt("FiftyFifty_LevelFail" + i, 0);
            }
            for (int i = 1; i < StoryLevelCutTemplate.Dic().Count; i++)
            {
                PlayerPrefs.SetInt("FiftyFifty_StoryLevelFail" + i, 0);
            }
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Moves on to the next level, blocked while locked. The gold and life versions check for the
    /// chapter unlock first. The life versions open the add-life dialog when no lives are left.
    /// </summary>
    public void OnClickNextLevel()
    {
        if (this._isLockUI)
        {
            return;
        }

        if (GameData.IsPlayInterstitialAfterPressButtons())
        {
            this.DelayShowInsertAd();
        }

        Singleton<TipsPanel>.Instance.HideTips();
        Common.PlaySoundEffect("Common:button");

        // Same chapter-unlock test as in OnClickQuit, here applied in both the gold and life
        // versions.
        if (GameData.IsGoldVersion() || GameData.IsLifeVersion())
        {
            int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

            // 如果已经已经最大关卡并且没显示
            if (currentLevel % 12 == 0 && currentLevel < BLevelCutTemplate.Dic().Count && GameData.GetMaxPlayableLevel() == currentLevel + 1 && !GameData.GetIsShowUnlock(currentLevel))
            {
                GameData.SetShowUnlock(currentLevel);
                this.StartCoroutine(this.ShowUnlockNewChapter());
            }
            else
            {
                if (GameData.IsLifeVersion() && GameData.GetLivesCount() == 0)
                {
                    // go to life shop
                    AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelPassPage);
                    return;
                }

                if (GameManager.Instance != null)
                {
                    GameManager.Instance.GoToNextLevel();
                }
            }
        }
        else
        {
            // Only-life version: with lives it goes to the next level; with none it opens the
            // add-life dialog. The check below skips the second call for that version.
            if (GameData.IsOnlyLifeVersion())
            {
                if (GameData.GetLivesCount() == 0)
                {
                    // go to life shop
                    AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelPassPage);
                    return;
                }

                if (GameManager.Instance != null)
                {
                    GameManager.Instance.GoToNextLevel();
                }
            }

            if (!GameData.IsOnlyLifeVersion() && GameManager.Instance != null)
            {
                GameManager.Instance.GoToNextLevel();
            }
        }
    }

    /// <summary>
    /// Restores the full mask width, hides the popup, stops the countdown and refills it to
    /// MaxTime. The next StartHintEffect starts from a full bar.
    /// </summary>
    public void ResetHintPlay()
    {
        this.hintMask.sizeDelta = new Vector2(this.hintMaskFullWidth, this.hintMask.sizeDelta.y);
        this.hintPlayTransform.gameObject.SetActive(false);
        this.isHintCountdownStopped = true;
        this.hintTimeLeft = MaxTime;
    }

    /// <summary>
    /// Chooses the popup's look for a free-help level, for spare free hints (with their count) or
    /// for the video offer. It then flies the popup from the help button to its end point over 0.8
    /// seconds. Killing "HintFly" first keeps two flights from overlapping.
    /// </summary>
    private void StartHintEffect()
    {
        if (GameManager.IsFreeHelpLevel())
        {
            this.freeHintTitle.SetActive(true);
            this.freeForeground.SetActive(true);
            this.hintTitle.SetActive(false);
            this.foreground.SetActive(false);
            this.hintPlayFreeHintNode.SetActive(false);
        }
        else
        {
            int freeCount = GameData.GetFreeHintCount();
            if (freeCount > 0)
            {
                this.freeHintTitle.SetActive(true);
                this.hintTitle.SetActive(false);
                this.freeForeground.SetActive(false);
                this.foreground.SetActive(false);
                this.hintPlayFreeHintNode.SetActive(true);
                this.textHintPlayFreeHint.text = GameData.GetFreeHintCount() + string.Empty;
            }
            else
            {
                this.freeHintTitle.SetActive(false);
                this.hintTitle.SetActive(true);
                this.freeForeground.SetActive(false);
                this.foreground.SetActive(true);
                this.hintPlayFreeHintNode.SetActive(false);
                this.textHintPlayFreeHint.text = string.Empty;
            }
        }

        this.hintPlayTransform.gameObject.SetActive(true);
        this.hintPlayTransform.localScale = Vector3.one;
        this.hintPlayTransform.position = this.buttonHelp.transform.position;
        DOTween.Kill("HintFly", false);
        // The countdown in Update starts only after the popup has finished flying into place,
        // because this is where isHintCountdownStopped becomes false.
        this.hintPlayTransform.DOMove(this.hintPlayEndTransform.position, 0.8f).SetEase(Ease.OutSine).SetId("HintFly").OnComplete(() =>
        {
            this.isHintCountdownStopped = false;
        });
    }

    /// <summary>
    /// Flies the popup back onto the help button over 0.8 seconds and hides it on arrival. Killing
    /// by id keeps a repeated call from stacking flights.
    /// </summary>
    private void HintPlayBack()
    {
        DOTween.Kill("HintPlayBack", false);
        this.hintPlayTransform.DOMove(this.buttonHelp.transform.position, 0.8f).SetEase(Ease.InSine).SetId("HintPlayBack").onComplete += this.HideHintPlay;
    }

    private void HideHintPlay()
    {
        this.hintPlayTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses help in one of three ways: free on free-help levels, by spending one free hint, or by
    /// watching a rewarded video. Each way hides the button, draws help, logs the attempt as ended
    /// with code 7 and restarted with 10, settles lives, then resets and shows the tutorial.
    /// </summary>
    public void OnClickHelp()
    {
        if (this._isLockUI)
        {
            return;
        }

        int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        Common.PlaySoundEffect("Common:button");
        // Any running hint popup is cancelled, so it cannot be tapped as a second help request.
        this.ResetHintPlay();

        if (GameManager.IsFreeHelpLevel())
        {
            // free help level.
            this.buttonHelp.SetActive(false);

            if (GameManager.Instance != null)
            {
                GameManager.Instance.ShowHelp();

                RenveVanHelper.Level = currentLevel;
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelEnd", 7, 0, GameData.GetSingleLevelCrown(currentLevel) == 1 ? 4 : GameData.GetSingleLevelStar(currentLevel), GameData.GetLevelPlayedCount(currentLevel), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(currentLevel));
                    RenveVanHelper.Track("levelStart", 10);
                }
                else
                {
                    RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 7, 0);
                    RenveVanHelper.Track("storyStart");
                }

                // In the only-life version, an untouched attempt adds one life before the reset; a
                // touched one is logged as useEnergy with the level duration and lives left.
                if (GameData.IsOnlyLifeVersion())
                {
                    if (!this.shouldShowQuitLevelDialog)
                    {
                        GameData.ModLivesCount(1);
                    }
                    else if (GameData.IsOnlyLifeVersion())
                    {
                        RenveVanHelper.Level = currentLevel;
                        RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                        Dictionary<string, string> properties = new Dictionary<string, string>();
                        properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                        properties.Add("isPass", "0");
                        EventTrackingHelper.TrackEvent("useEnergy", properties);
                    }
                }

                // The reset runs after ShowHelp and before ShowTutorial, with the third ResetGame
                // argument true only in the only-life version.
                GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
            }
        }
        else if (GameData.GetFreeHintCount() > 0)
        {
            // A free hint is spent before help is drawn, so the count drops even if GameManager is
            // missing.
            GameData.ModFreeHintCount(-1);
            this.buttonHelp.SetActive(false);

            if (GameManager.Instance != null)
            {
                GameManager.Instance.ShowHelp();

                RenveVanHelper.Level = currentLevel;
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelEnd", 7, 0, GameData.GetSingleLevelCrown(currentLevel) == 1 ? 4 : GameData.GetSingleLevelStar(currentLevel), GameData.GetLevelPlayedCount(currentLevel), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(currentLevel));
                    RenveVanHelper.Track("levelStart", 10);
                }
                else
                {
                    RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 7, 0);
                    RenveVanHelper.Track("storyStart");
                }

                if (GameData.IsOnlyLifeVersion())
                {
                    if (!this.shouldShowQuitLevelDialog)
                    {
                        GameData.ModLivesCount(1);
                    }
                    else if (GameData.IsOnlyLifeVersion())
                    {
                        RenveVanHelper.Level = currentLevel;
                        RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                        Dictionary<string, string> properties = new Dictionary<string, string>();
                        properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                        properties.Add("isPass", "0");
                        EventTrackingHelper.TrackEvent("useEnergy", properties);
                    }
                }

                GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
            }
        }
        else
        {
            // show video to obtain free help.
            RenveVanHelper.VideoLevel = currentLevel;
            // The level is saved in RenveVanHelper.VideoLevel before the ad. The callback then
            // logs against the level that requested the video, and nothing changes unless the
            // video reports success.
            AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.GetHelp, (bool success) =>
            {
                if (success)
                {
                    this.buttonHelp.SetActive(false);

                    if (GameManager.Instance != null)
                    {
                        GameManager.Instance.ShowHelp();

                        RenveVanHelper.Level = RenveVanHelper.VideoLevel;
                        if (RenveVanHelper.Level < 10000)
                        {
                            RenveVanHelper.Track("levelEnd", 7, 0, GameData.GetSingleLevelCrown(currentLevel) == 1 ? 4 : GameData.GetSingleLevelStar(currentLevel), GameData.GetLevelPlayedCount(currentLevel), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(currentLevel));
                            RenveVanHelper.Track("levelStart", 10);
                        }
                        else
                        {
                            RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 7, 0);
                            RenveVanHelper.Track("storyStart");
                        }

                        if (GameData.IsOnlyLifeVersion())
                        {
                            if (!this.shouldShowQuitLevelDialog)
                            {
                                GameData.ModLivesCount(1);
                            }
                            else if (GameData.IsOnlyLifeVersion())
                            {
                                RenveVanHelper.Level = currentLevel;
                                RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                                Dictionary<string, string> properties = new Dictionary<string, string>();
                                properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                                properties.Add("isPass", "0");
                                EventTrackingHelper.TrackEvent("useEnergy", properties);
                            }
                        }

                        GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                        GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
                    }

                    EventTrackingHelper.TrackEvent("rewarded_watch");
                }
            }, null, null);
        }
    }

    /// <summary>
    /// Undoes the last cut through GameManager. It is blocked while the UI is locked.
    /// </summary>
    public void OnClickRevert()
    {
        if (this._isLockUI)
        {
            return;
        }

        Common.PlaySoundEffect("Common:button");
        if (GameManager.Instance != null)
        {
            GameManager.Instance.RevertOneStep();
        }
    }

    /// <summary>
    /// After a successful rewarded video, help is drawn and the level replayed. Regular levels log
    /// levelStart with code 7 and story levels storyStart.
    /// </summary>
    public void OnClickBtnCrownVideo()
    {
        Common.PlaySoundEffect("Common:button");

        Singleton<TipsPanel>.Instance.HideTips();

        RenveVanHelper.VideoLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.GetCrown, (bool success) =>
        {
            if (success)
            {
                RenveVanHelper.Level = RenveVanHelper.VideoLevel;
                if (RenveVanHelper.Level < 10000)
                {
                    RenveVanHelper.Track("levelStart", 7);
                }
                else
                {
                    RenveVanHelper.Track("storyStart");
                }

                if (GameManager.Instance != null)
                {
                    GameManager.Instance.ShowHelp();
                    GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                }

                EventTrackingHelper.TrackEvent("rewarded_watch");
            }
        }, null, null);
    }

    /// <summary>
    /// Same as the video version without the ad. The assignment inside the if both records the
    /// level and tests it against 10000.
    /// </summary>
    public void OnClickBtnCrownFree()
    {
        Common.PlaySoundEffect("Common:button");

        Singleton<TipsPanel>.Instance.HideTips();

        if ((RenveVanHelper.Level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty))) < 10000)
        {
            RenveVanHelper.Track("levelStart", 7);
        }
        else
        {
            RenveVanHelper.Track("storyStart");
        }

        if (GameManager.Instance != null)
        {
            GameManager.Instance.ShowHelp();
            GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
        }
    }

    public void OnClickHintPlay()
    {
        // isHintCountdownStopped is true whenever the hint popup is not counting down, so taps on
        // the popup are ignored then.
        if (this.isHintCountdownStopped)
        {
            return;
        }

        // The popup path mirrors OnClickHelp, logging code 8 for the end and 11 for the restart
        // instead of 7 and 10. It also calls ResetHintPlay before drawing help, so the popup
        // closes.
        Common.PlaySoundEffect("Common:button");
        if (!GameManager.IsFreeHelpLevel())
        {
            int freeCount = GameData.GetFreeHintCount();
            if (freeCount > 0)
            {
                GameData.ModFreeHintCount(-1);
                this.ResetHintPlay();
                this.buttonHelp.SetActive(false);
                if (GameManager.Instance != null)
                {
                    GameManager.Instance.ShowHelp();

                    int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                    RenveVanHelper.Level = level;
                    if (level < 10000)
                    {
                        RenveVanHelper.Track("levelEnd", 8, 0, GameData.GetSingleLevelCrown(level) == 1 ? 4 : GameData.GetSingleLevelStar(level), GameData.GetLevelPlayedCount(level), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(level));
                        RenveVanHelper.Track("levelStart", 11);
                    }
                    else
                    {
                        RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 8, 0);
                        RenveVanHelper.Track("storyStart");
                    }

                    if (GameData.IsOnlyLifeVersion())
                    {
                        if (!this.shouldShowQuitLevelDialog)
                        {
                            GameData.ModLivesCount(1);
                        }
                        else if (GameData.IsOnlyLifeVersion())
                        {
                            RenveVanHelper.Level = level;
                            RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                            Dictionary<string, string> properties = new Dictionary<string, string>();
                            properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                            properties.Add("isPass", "0");
                            EventTrackingHelper.TrackEvent("useEnergy", properties);
                        }
                    }

                    GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                    GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
                }
            }
            else
            {
                // show video to obtain free help.
                RenveVanHelper.VideoLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                // When no free hints are left, the popup offers a rewarded video of its own type
                // and runs the same help sequence only if the video succeeds.
                AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.GetHelpViaCenterButton, (bool success) =>
                {
                    if (success)
                    {
                        this.ResetHintPlay();
                        this.buttonHelp.SetActive(false);
                        if (GameManager.Instance != null)
                        {
                            GameManager.Instance.ShowHelp();

                            RenveVanHelper.Level = RenveVanHelper.VideoLevel;
                            if (RenveVanHelper.Level < 10000)
                            {
                                RenveVanHelper.Track("levelEnd", 8, 0, GameData.GetSingleLevelCrown(RenveVanHelper.VideoLevel) == 1 ? 4 : GameData.GetSingleLevelStar(RenveVanHelper.VideoLevel), GameData.GetLevelPlayedCount(RenveVanHelper.VideoLevel), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(RenveVanHelper.VideoLevel));
                                RenveVanHelper.Track("levelStart", 11);
                            }
                            else
                            {
                                RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 8, 0);
                                RenveVanHelper.Track("storyStart");
                            }

                            if (GameData.IsOnlyLifeVersion())
                            {
                                if (!this.shouldShowQuitLevelDialog)
                                {
                                    GameData.ModLivesCount(1);
                                }
                                else if (GameData.IsOnlyLifeVersion())
                                {
                                    RenveVanHelper.Level = RenveVanHelper.VideoLevel;
                                    RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                                    Dictionary<string, string> properties = new Dictionary<string, string>();
                                    properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                                    properties.Add("isPass", "0");
                                    EventTrackingHelper.TrackEvent("useEnergy", properties);
                                }
                            }

                            GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                            GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
                        }

                        EventTrackingHelper.TrackEvent("rewarded_watch");
                    }
                }, null, null);
            }
        }
        else
        {
            // On free-help levels a tap on the popup gives help at once, with no hint spent and no
            // video.
            this.ResetHintPlay();
            this.buttonHelp.SetActive(false);

            if (GameManager.Instance != null)
            {
                GameManager.Instance.ShowHelp();

                int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));

                RenveVanHelper.Level = level;
                if (level < 10000)
                {
                    RenveVanHelper.Track("levelEnd", 8, 0, GameData.GetSingleLevelCrown(level) == 1 ? 4 : GameData.GetSingleLevelStar(level), GameData.GetLevelPlayedCount(level), GameManager.Instance.GetLevelDuration(), GameData.GetLevelPassStatus(level));
                    RenveVanHelper.Track("levelStart", 11);
                }
                else
                {
                    RenveVanHelper.Track("storyEnd", GameManager.Instance.GetLevelDuration(), 8, 0);
                    RenveVanHelper.Track("storyStart");
                }

                if (GameData.IsOnlyLifeVersion())
                {
                    if (!this.shouldShowQuitLevelDialog)
                    {
                        GameData.ModLivesCount(1);
                    }
                    else if (GameData.IsOnlyLifeVersion())
                    {
                        RenveVanHelper.Level = level;
                        RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());
                        Dictionary<string, string> properties = new Dictionary<string, string>();
                        properties.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                        properties.Add("isPass", "0");
                        EventTrackingHelper.TrackEvent("useEnergy", properties);
                    }
                }

                GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
                GameManager.Instance.ShowTutorial(GameManager.CurrentLevel);
            }
        }
    }

    public void OnClickRank()
    {
        Common.PlaySoundEffect("Common:button");
    }

    public void OnClickBuyGold()
    {
        ShopDialog.ShowDialog();
    }

    /// <summary>
    /// Shows a rewarded video and opens the wheel dialog only on success, recording the current
    /// real time in a static field on Common.
    /// </summary>
    public void OnClickLuckyWheel()
    {
        // 转盘
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.LuckyWheel, (bool isSuccess) =>
        {
            if (isSuccess)
            {
                TurntableDialog.ShowDialog();
                Common.s_preShowChartBoost = Time.realtimeSinceStartup;
            }
        }, null, null);
    }

    public void HideLuckyWheelButton()
    {
        this._btnLuckyWheel.SetActive(false);
    }

    /// <summary>
    /// Counts the gold label up over one second while coins fly from startPos to the coin icon.
    /// Only then is the reward added to GameData. The UI stays locked for the whole run.
    /// </summary>
    private IEnumerator ShowGetRewardAnimation(int getCount, Vector3 startPos)
    {
        this._isLockUI = true;
        int nowNum = 0;
        bool generateOnlyOneIcon = false;
        int generateIconCount = 0;
        nowNum = GameData.GetGoldCount();
        CoinAnimation anim = this.Obj_CoinAnime;
        Transform animationParent = this.Root_CoinAnime;
        GameObject icon = this.coinIcon;
        Text gameDataLabel = this._textPlayerGold;
        // Example: 100 gold held and 50 earned gives a target of 150. After 0.4 seconds the label
        // reads Lerp(100, 150, 0.4) = 120.
        int finalCount = nowNum + getCount;
        Debug.Log("当前" + nowNum + "增加" + getCount);
        float duration = 1f;
        float createCoinInterval = 0f;
        // WaitWhile calls this predicate once per frame, so its body is the per-frame update, and
        // the coroutine resumes once duration drops to zero or below.
        yield return new WaitWhile(() =>
        {
            gameDataLabel.text = string.Empty + (int)Mathf.Lerp(nowNum, finalCount, 1f - duration / 1f);
            // A coin spawns every 0.1 seconds, only while gold is gained and the time left is
            // longer than one coin flight. If Obj_CoinAnime.Duration were 0.5, coins would spawn
            // only in the first half-second. generateOnlyOneIcon stays false here, so every
            // interval spawns one.
            if (finalCount > nowNum && createCoinInterval <= 0f && duration > this.Obj_CoinAnime.Duration)
            {
                if (!generateOnlyOneIcon || (generateOnlyOneIcon && generateIconCount == 0))
                {
                    Common.PlaySoundEffect("SFX:getCoins");
                    CoinAnimation coinAnimation = Instantiate(anim, animationParent);
                    coinAnimation.Play(animationParent.InverseTransformPoint(startPos), animationParent.InverseTransformPoint(icon.transform.position), null);
                    createCoinInterval = 0.1f;
                    generateIconCount++;
                }
            }

            duration -= Time.deltaTime;
            createCoinInterval -= Time.deltaTime;
            return duration > 0f;
        });
        // The label is set to the exact target, since the last frame's Lerp can stop short of it.
        gameDataLabel.text = string.Empty + finalCount;
        // Adds CurrentLevelRewardGold, the same amount PlayBottomAnimation passed as getCount.
        GameData.ModGoldCount(GameManager.CurrentLevelRewardGold);

        this._isLockUI = false;
    }

    public void OnClickSkin()
    {
        SkinDialog.ShowDialog();
    }

    public void QuitGameAfterBreakHeart()
    {
        this.StartCoroutine(this.PlayBreakHeart());
    }

    /// <summary>
    /// Shows the heart for 0.75 seconds, then quits. QuitGame runs without a GameManager null
    /// check.
    /// </summary>
    private IEnumerator PlayBreakHeart()
    {
        if (this.breakHeart != null)
        {
            this.breakHeart.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(0.75f);

        if (this.breakHeart != null)
        {
            this.breakHeart.gameObject.SetActive(false);
        }

        GameManager.Instance.QuitGame(false);
    }

    /// <summary>
    /// At full lives it shows a tip from key 1072. Otherwise it opens the add-life dialog, with the
    /// gameplay source while no star is recorded and the level-pass source after a pass.
    /// </summary>
    public void OnClickAddLives()
    {
        Common.PlaySoundEffect("Common:button");
        if (GameData.GetLivesCount() == Singleton<LivesSystem>.Instance.MaxLives)
        {
            Singleton<TipsPanel>.Instance.ShowTips(StringsTemplate.Tem("@" + 1072).text);
        }
        else if (this._levelStar == 0)
        {
            AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.gameplayPage);
        }
        else
        {
            AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelPassPage);
        }
    }

    /// <summary>
    /// Clearing all tracks before setting track 0 restarts the non-looping "animation" from its
    /// first frame, even if it was mid-play.
    /// </summary>
    public void SetBreakHeartSkeletonAnimation()
    {
        if (this.breakHeartSkeletonAnimation != null)
        {
            this.breakHeartSkeletonAnimation.AnimationState.ClearTracks();
            this.breakHeartSkeletonAnimation.AnimationState.SetAnimation(0, "animation", false);
        }
    }

    /// <summary>
    /// Schedules the quit 1.2 seconds later through Invoke, so the heart sequence has time to show.
    /// </summary>
    public void QuitLevelAfterBreakHeart()
    {
        this.DelayShowBreakHeart();
        this.Invoke("DelayQuitGame", 1.2f);
    }

    private void DelayQuitGame()
    {
        GameManager.Instance.QuitGame(false);
    }

    /// <summary>
    /// Only-life version: locks the UI and shows the energy icon at scale 22 on the lives counter.
    /// It flies to its end point in 0.3 seconds. When the flight starts, the start animation plays
    /// and the reset is scheduled.
    /// </summary>
    public void ShowEnergyFlyAnimation_Reset()
    {
        if (GameData.IsOnlyLifeVersion())
        {
            this._isLockUI = true;

            this.energyTransform.gameObject.SetActive(true);
            this.energyTransform.localScale = new Vector3(22, 22, 22);

            this.energyTransform.position = this.lifeNode.transform.position;
            DOTween.Kill("EnergyFly", false);
            // The reset is scheduled when the flight starts, so it fires 1 second after the tween
            // begins, not after it ends.
            this.energyTransform.DOMove(this.energyFlyEndPos.position, 0.3f).SetEase(Ease.OutSine).SetId("EnergyFly").OnStart(() =>
            {
                this.energyAnimator.Play("nengliang_start0");
                this.Invoke("ResetGameAfterEnergyFlyComplete", 1.0f);
            });
        }
    }

    /// <summary>
    /// Unlocks, hides the energy icon and replays the level with the same arguments OnClickReset
    /// uses in the only-life version.
    /// </summary>
    private void ResetGameAfterEnergyFlyComplete()
    {
        this._isLockUI = false;

        this.energyTransform.gameObject.SetActive(false);
        GameManager.Instance.ResetGame(false, true, true, AdsManager.EInserType.LevelSuccessReplay, false);
    }

    /// <summary>
    /// Hides the energy icon first. The unlock and the move to the next level happen only while a
    /// GameManager exists.
    /// </summary>
    private void NextLevelAfterEnergyFlyComplete()
    {
        this.energyTransform.gameObject.SetActive(false);
        if (GameManager.Instance != null)
        {
            this._isLockUI = false;
            GameManager.Instance.GoToNextLevel();
        }
    }

    /// <summary>
    /// Unlocks and resets the failed level only while a GameManager exists.
    /// </summary>
    private void FailResetAfterEnergyEmptyComplete()
    {
        if (GameManager.Instance != null)
        {
            this._isLockUI = false;
            GameManager.Instance.AutoResetAfterFail();
        }
    }

    /// <summary>
    /// Unlocks and quits without a GameManager null check.
    /// </summary>
    private void QuitAfterEnergyEmptyComplete()
    {
        this._isLockUI = false;
        GameManager.Instance.QuitGame(false);
    }

    /// <summary>
    /// Offers a rewarded video that turns the result into a perfect one.
    /// </summary>
    public void OnClickWatchVideoGetPerfectButton()
    {
        RenveVanHelper.VideoLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.GetFullStarAndCrown, (bool success) =>
        {
            // Unlocks on any outcome. After a success ShowSettlement locks again, and after a
            // failed video the popup stays open with the buttons usable.
            this._isLockUI = false;
            if (success)
            {
                this._levelStar = 4;
                this.goWatchVideoGetPerfect.SetActive(false);
                int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                if (level < 10000)
                {
                    // Records a pass with the crown and three stars in the regular or story
                    // tables, depending on whether the level number is below 10000.
                    GameData.AddLevelPassCount(level);
                    GameData.SetSingleLevelCrown(level, 1);
                    GameData.SetSingleLevelStar(level, 3);
                }
                else
                {
                    GameData.AddStoryLevelPassCount(level);
                    GameData.SetSingleStoryLevelCrown(level, 1);
                    GameData.SetSingleStoryLevelStar(level, 3);
                }

                // Replays the settlement as star 4, which shows the perfect banner and schedules
                // the chapter bar.
                this.ShowSettlement(this._levelPiece, 4);
            }
        }, null, null);
    }

    /// <summary>
    /// Returns 0 while the level is in play or failed, 1 to 3 for stars and 4 for a perfect result.
    /// </summary>
    public int GetLevelStar()
    {
        return this._levelStar;
    }

    /// <summary>
    /// Closes the offer and keeps the earned result.
    /// </summary>
    public void OnClickNoThanksButton()
    {
        this.goWatchVideoGetPerfect.SetActive(false);
        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        // The pass is written here only in the Is3StarPopupWatchVideo mode. The crown is set only
        // for star 4, then the settlement is replayed with the stored pieces and stars.
        if (GameData.Is3StarPopupWatchVideo())
        {
            if (level < 10000)
            {
                GameData.AddLevelPassCount(level);
                GameData.SetSingleLevelCrown(level, this._levelStar == 4 ? 1 : 0);
                GameData.SetSingleLevelStar(level, this._levelStar);
            }
            else
            {
                GameData.AddStoryLevelPassCount(level);
                GameData.SetSingleStoryLevelCrown(level, this._levelStar == 4 ? 1 : 0);
                GameData.SetSingleStoryLevelStar(level, this._levelStar);
            }
        }

        this.ShowSettlement(this._levelPiece, this._levelStar);
    }
}
