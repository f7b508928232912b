/*
 * Runs one level of a line-cutting puzzle. Init loads the level's settings and sprite, Update
 * turns one- or two-finger touches into a cut line, and each cut that hits something is recorded,
 * counted and followed by AfterSlice. The line being dragged lives in the static linearPair and
 * _dottedPoints, which OnRenderObject draws each frame along with any help lines built by
 * ShowHelp. When help lines exist, RedressLinearPair snaps a cut that crosses a help line's
 * rectangle onto that line. Once the slice budget is spent, LevelFinish turns piece areas into
 * whole percentages, scores them with CalculateStar, animates the pieces and schedules the result
 * screen, while RevertOneStep rebuilds the sprite and replays every cut but the last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Slicer2D represents the main controller of this 2D fracturing demo.
/// </summary>
public class Slicer2DController : MonoBehaviour
{
    //###########################################################################
    //                             SINGLETON ACCESSOR
    //###########################################################################
    public static Slicer2DController Instance;

    /// <summary>
    /// Level settings copied in Init from the story or regular template; read later by DelayInit,
    /// ShowHelp, RevertOneStep and LevelFinish.
    /// </summary>
    private LevelCutTemplateCommon config;
    public float zPosition = 0f;
    private bool mouseDown = false;
    /// <summary>
    /// Last-read touches; in two-finger mode index 0 drives end A and index 1 drives end B.
    /// </summary>
    private Touch touch1, touch2;
    // STATIC FIELDS ////////////////////////////////////////////////////////////
    private static Pair2f linearPair = Pair2f.Zero();
    /// <summary>
    /// Dash endpoints for the player's line, two per dash; while it is empty no line is drawn, and
    /// neither are its endpoint images.
    /// </summary>
    private static List<Vector2f> _dottedPoints = new List<Vector2f>();
    /// <summary>
    /// One dash list per help line, kept in the same order as _helpPointPairs and
    /// _helplineTranslationRect.
    /// </summary>
    private static List<List<Vector2f>> _helpDottedPoints = new List<List<Vector2f>>();
    /// <summary>
    /// The 2D slice layer is used to filter clicked sliceable objects.
    /// </summary>
    public Slice2DLayer sliceLayer = Slice2DLayer.Create();
    /// <summary>
    /// Indicates whether to draw a slicer, a dotted line from StartVertex to current position.
    /// </summary>
    public bool drawSlicer = true;
    /// <summary>
    /// The line width for Max2D drawing.
    /// </summary>
    public float lineWidth = 1f;
    /// <summary>
    /// The slicer color.
    /// </summary>
    public Color slicerColor = Color.black;
    /// <summary>
    /// The texture image size for this instance.
    /// </summary>
    private Vector2f _endpointImageSize = new Vector2f(0.6f, 0.6f);
    /// <summary>
    /// World size of the small marker drawn where the dragged line crosses a piece outline.
    /// </summary>
    private Vector2f _intersectImageSize = new Vector2f(0.3f, 0.3f);

    // The original polygon bottom
    private float _originalPolygonBottom = 0f;
    // The original polygon height
    private float _originalPolygonHeight = 0f;
    // The original polygon area
    private float _originalArea = 0f;
    /// <summary>
    /// Center of the unsliced polygon; LevelFinish pushes each piece away from it.
    /// </summary>
    private Vector2 _originalPolygonCenter = Vector2.zero;
    // The allowed slice count
    private int _allowedSliceCount = 0;
    // The player perform slice count
    private int _playerSliceCount = 0;
    // The target pieces of this level
    private int _targetNumberOfPieces = 0;
    /// <summary>
    /// Pieces on screen after the latest slice; Init starts it at one whole piece.
    /// </summary>
    private int _currentNumberOfPieces = 0;
    // The move id of this level
    private string _moveId = null;
    // The sliceable object root transform
    private Transform _sliceRootTransform = null;
    /// <summary>
    /// Root whose children Init destroys alongside the sliceable pieces.
    /// </summary>
    private Transform _scanRootTransform = null;
    private Transform _splineRootTransform = null;
    /// <summary>
    /// Spacing used both to split lines into dashes and as the spacing passed to Max2D line
    /// drawing.
    /// </summary>
    private float minVertsDistance = 0.5f;

    // Is The Help Line display
    private bool _isShowingHelp = false;
    /// <summary>
    /// Endpoints of each help line, parsed from config; RedressLinearPair projects the cut onto
    /// these.
    /// </summary>
    private List<Pair2f> _helpPointPairs = new List<Pair2f>();
    private Color _helpLineColor = new Color(0.06f, 0.71f, 0.23f);

    // Enabled Click
    private bool _isEnableClick = false;
    /// <summary>
    /// Material for endpoint and intersection images; Init swaps its texture to the current skin
    /// icon.
    /// </summary>
    private Material pointMat = null;

    /// <summary>
    /// True when a single remaining finger should move end B; set false when finger two lifts
    /// first, so the remaining finger moves end A. Each LinearSlice call resets it to true.
    /// </summary>
    bool touch1End = true;

    // Identify whether to show settlement
    private bool _shouldShowSettlement = false;

    // The help point position translation rect width
    private const float HelplineTranslationRectWidth = 0.5f;


    /// <summary>
    /// Copies of every successful cut in order; drawn on the pieces by AfterSlice and replayed by
    /// RevertOneStep.
    /// </summary>
    private List<Pair2f> _sliceLines = new List<Pair2f>();

    /// <summary>
    /// Event raised when pieces generated.
    /// </summary>
    public event SliceCompleteHandle SliceComplete;

    // The level star
    private int levelStar = 0;
    // The ad start time
    private float _adStartTime = 0f;
    // Need to recover after ad
    private bool _needRecover = false;
    // List Of Help Line Translation Rect
    private List<List<Vector2f>> _helplineTranslationRect = new List<List<Vector2f>>();
    // List Of Points Intersects With Slice
    private List<Vector2f> _intersectPoint = new List<Vector2f>();

    //###########################################################################
    //                                 ANY CODE
    //###########################################################################
    /// <summary>
    /// Raises the initial event.
    /// </summary>
    public void Awake()
    {
        // Set first so other code can reach this controller through Instance.
        Instance = this;
        // SliceableObjects and ScanObjects are looked up by name here and emptied on every Init.
        _sliceRootTransform = transform.Find("SliceableObjects");
        _scanRootTransform = transform.Find("ScanObjects");
        _splineRootTransform = transform.Find("SplineRoot");
        // The material is shared, so Init changes its texture in place each time a level starts.
        pointMat = Resources.Load<Material>("Material/TextureMat");
    }

    /// <summary>
    /// Initialize level slicing data.
    /// Reload level when player lose life or reset level.
    /// </summary>
    public void Init(bool isClearHelpLine, bool skipBlackScreen)
    {
        // Endpoint images use the icon of the currently selected skin.
        string path = SkinTemplate.Tem(GameData.GetCurrentSkinId()).SkinPath;
        pointMat.mainTexture = Resources.Load<Texture>("UI/SkinIcon/" + path);
        // Resets per-attempt state; help lines survive unless isClearHelpLine is true.
        _needRecover = false;
        _adStartTime = 0f;
        levelStar = 0;
        _isEnableClick = true;
        _playerSliceCount = 0;
        _currentNumberOfPieces = 1;
        _sliceLines.Clear();
        _intersectPoint.Clear();
        touch1End = true;
        _shouldShowSettlement = false;
        _rotateAngle = 0;
        if (isClearHelpLine)
        {

            ClearHelp();
        }
        // Drops any half-drawn cut line from the last attempt.
        _dottedPoints.Clear();
        // Clear up all sliceable objects
        for (int i = _sliceRootTransform.childCount - 1; i >= 0; i--)
        {
            // Destroy is deferred to the end of the frame; DelayInit waits one frame before adding
            // the new sprite.
            Destroy(_sliceRootTransform.GetChild(i).gameObject);
        }
        // Clear up all cutter objects
        for (int i = _scanRootTransform.childCount - 1; i >= 0; i--)
        {
            Destroy(_scanRootTransform.GetChild(i).gameObject);
        }

        // Level names have the form Level followed by a number; for example "Level10003" gives
        // 10003, which takes the story branch.
        int index = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        config = new LevelCutTemplateCommon();
        if (index > 10000)
        {
            StoryLevelCutTemplate storyLevelCutTemplate = StoryLevelCutTemplate.Tem(GameManager.CurrentLevel);
            config.SpritePath = storyLevelCutTemplate.SpritePath;
            config.TotalCutCount = storyLevelCutTemplate.TotalCutCount;
            config.TargetNumberOfPieces = storyLevelCutTemplate.TargetNumberOfPieces;
            config.MoveId = storyLevelCutTemplate.MoveId;
            config.PerfectSliceA1 = storyLevelCutTemplate.PerfectSliceA1;
            config.PerfectSliceA2 = storyLevelCutTemplate.PerfectSliceA2;
            config.PerfectSliceB1 = storyLevelCutTemplate.PerfectSliceB1;
            config.PerfectSliceB2 = storyLevelCutTemplate.PerfectSliceB2;
            config.PerfectSliceC1 = storyLevelCutTemplate.PerfectSliceC1;
            config.PerfectSliceC2 = storyLevelCutTemplate.PerfectSliceC2;
        }
        else
        {
            // Regular levels read the same fields from BLevelCutTemplate in both branches of this
            // check.
            if (GameData.IsNewFirst32Levels())
            {
                BLevelCutTemplate bLevelCutTemplate = BLevelCutTemplate.Tem(GameManager.CurrentLevel);
                config.SpritePath = bLevelCutTemplate.SpritePath;
                config.TotalCutCount = bLevelCutTemplate.TotalCutCount;
                config.TargetNumberOfPieces = bLevelCutTemplate.TargetNumberOfPieces;
                config.MoveId = bLevelCutTemplate.MoveId;
                config.PerfectSliceA1 = bLevelCutTemplate.PerfectSliceA1;
                config.PerfectSliceA2 = bLevelCutTemplate.PerfectSliceA2;
                config.PerfectSliceB1 = bLevelCutTemplate.PerfectSliceB1;
                config.PerfectSliceB2 = bLevelCutTemplate.PerfectSliceB2;
                config.PerfectSliceC1 = bLevelCutTemplate.PerfectSliceC1;
                config.PerfectSliceC2 = bLevelCutTemplate.PerfectSliceC2;
            }
            else
            {
                BLevelCutTemplate bLevelCutTemplate = BLevelCutTemplate.Tem(GameManager.CurrentLevel);
                config.SpritePath = bLevelCutTemplate.SpritePath;
                config.TotalCutCount = bLevelCutTemplate.TotalCutCount;
                config.TargetNumberOfPieces = bLevelCutTemplate.TargetNumberOfPieces;
                config.MoveId = bLevelCutTemplate.MoveId;
                config.PerfectSliceA1 = bLevelCutTemplate.PerfectSliceA1;
                config.PerfectSliceA2 = bLevelCutTemplate.PerfectSliceA2;
                config.PerfectSliceB1 = bLevelCutTemplate.PerfectSliceB1;
                config.PerfectSliceB2 = bLevelCutTemplate.PerfectSliceB2;
                config.PerfectSliceC1 = bLevelCutTemplate.PerfectSliceC1;
                config.PerfectSliceC2 = bLevelCutTemplate.PerfectSliceC2;
            }
        }



        // Slice budget and target piece count come from the template; the sprite itself is created
        // a frame later in DelayInit.
        if (config != null)
        {
            _allowedSliceCount = config.TotalCutCount;
            _targetNumberOfPieces = config.TargetNumberOfPieces;
            _moveId = config.MoveId;

            StartCoroutine(DelayInit(skipBlackScreen));
        }
        else
        {
            Debug.LogError("LevelCutTemplate is NULL");
        }
    }

    /// <summary>
    /// Removes every recorded cut and the dragged line without touching the pieces or the slice
    /// counter.
    /// </summary>
    public void ClearLine()
    {
        _sliceLines.Clear();
        touch1End = true;
        _dottedPoints.Clear();
    }
    private GameObject sliceTarget;
    private float _rotateAngle = 0f;
    private GameObject curvyGenerator;

    /// <summary>
    /// Init point pairs and translation rect
    /// </summary>
    private IEnumerator DelayInit(bool skipBlackScreen)
    {
        // By the next frame the pieces destroyed in Init are gone, so the root holds only what is
        // added here.
        yield return null;
        // Stops without loading the sprite when the game manager or main UI is not up yet.
        if (GameManager.Instance == null)
        {
            yield break;
        }
        GamePlayMainUI gamePlayMainUI = GameManager.Instance.GetGamePlayMainUI();
        if (gamePlayMainUI == null)
        {
            yield break;
        }
        // The sprite prefab is loaded from Resources under LevelSpritePrefab, using the path held
        // in config.
        UnityEngine.Object prefab = Resources.Load(string.Format("LevelSpritePrefab/{0}", config.SpritePath));
        sliceTarget = GameObject.Instantiate(prefab) as GameObject;
        if (sliceTarget != null)
        {
            sliceTarget.transform.parent = _sliceRootTransform;
            sliceTarget.transform.localPosition = Vector3.zero;
            // ShowHelp rebuilds the help lines from the config of the level just loaded.
            if (_isShowingHelp)
            {
                ShowHelp();
            }
        }

        if (sliceTarget == null)
        {
            yield break;
        }
        if (_isShowingHelp)
        {
            sliceTarget.transform.localPosition = Vector3.zero;
            if (curvyGenerator != null)
            {
                curvyGenerator.SetActive(false);
            }
        }

        // These measurements of the unsliced shape are the reference for every percentage and
        // offset computed in LevelFinish.
        Slicer2D slicer2D = sliceTarget.GetComponent<Slicer2D>();
        if (slicer2D == null)
        {
            yield break;
        }
        Polygon polygon = slicer2D.GetPolygonToSlice();
        _originalArea = polygon.GetArea();
        _originalPolygonBottom = polygon.GetBounds().yMin;
        _originalPolygonHeight = polygon.GetBounds().height;
        _originalPolygonCenter = Max2D.GetCenterPoint(polygon.pointsList).Get();

        // The sprite's z rotation is passed to SetFlash when the level ends.
        _rotateAngle = sliceTarget.transform.eulerAngles.z;
    }

    /// <summary>
    /// Show Level Requirement
    /// </summary>
    public void ShowLevelRequirement()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI gamePlayMainUI = GameManager.Instance.GetGamePlayMainUI();
            if (gamePlayMainUI != null)
            {
                gamePlayMainUI.ShowLevelRequirement();
            }
        }
    }

    /// <summary>
    /// Gets the fixed mouse position with global vector style, and converts that position.
    /// </summary>
    /// <returns>The position of the fixed mouse.</returns>
    public static Vector2f GetMousePosition()
    {
        return new Vector2f(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    /// <summary>
    /// Gets the input position.
    /// </summary>
    /// <returns>The input position.</returns>
    /// <param name="pos">Position.</param>
    public static Vector2f GetInputPosition(Vector2 pos)
    {
        // Touch positions go through the same screen-to-world conversion as GetMousePosition.
        return new Vector2f(Camera.main.ScreenToWorldPoint(pos));
    }

    /// <summary>
    /// Spawns the blade particle at the cut's midpoint under the SlicingController object and adds
    /// a DestoryDelay component; LinearSlice then rotates it to the cut's angle.
    /// </summary>
    private GameObject PlayCutBladeEffect(Vector3 startPosWorld, Vector3 endPosWorld)
    {
        // 获取起终点中点
        Vector3 posWorld = (startPosWorld + endPosWorld) / 2;
        GameObject bladeEffect = WJUtils.InstantiatePrefab("Particles/daoguang/daoguang", GameObject.Find("SlicingController"));
        // z is fixed at -3.1 whatever the z of the inputs.
        bladeEffect.transform.position = new Vector3(posWorld.x, posWorld.y, -3.1f);
        bladeEffect.AddComponent<DestoryDelay>();

        return bladeEffect;
    }

    /// <summary>
    /// 传type 代表选中得显示层级ID fromlayerType.cs
    /// </summary>
    /// <param name="type">Type.</param>
    public void SetLayerType(int type)
    {
        // Type 0 shows all layers; any other value selects the single layer type - 1, so 1 maps to
        // layer 0.
        if (type == 0)
        {
            //默认全部显示
            sliceLayer.SetLayerType(Slice2DLayer.Type.All);
        }
        else
        {
            //显示选中的
            sliceLayer.SetLayerType(Slice2DLayer.Type.Selected);
            // Other layers are cleared first so only the chosen layer stays enabled.
            sliceLayer.DisableLayers();
            //设置图层
            sliceLayer.SetLayer(type - 1, true);
        }
    }

    /// <summary>
    /// Raises the render object event of this slicer instance.
    /// </summary>
    public void OnRenderObject()
    {
        // Nothing is drawn once the level has ended and the settlement is pending.
        if (_shouldShowSettlement)
        {
            return;
        }

        Max2D.SetBorder(true);
        Max2D.SetSmooth(true);
        // Lines are drawn at a quarter of lineWidth.
        Max2D.SetLineWidth(lineWidth * 0.25f);

        Max2D.SetColor(_helpLineColor); // 显示辅助线
        if (_isShowingHelp && _helpDottedPoints.Count > 0)//绿颜色的线 在此 可显示多条绿线，
        {
            // 显示辅助点
            for (int i = 0; i < _helpDottedPoints.Count; i++)
            {
                Max2D.DrawStrippedLine(_helpDottedPoints[i], minVertsDistance, _helpLineColor, zPosition);
            }
        }
        Max2D.SetColor(Color.black);   // 显示用户切的线
        if (_dottedPoints.Count > 0)
        {
            // 使用玩家输入绘制实线
            Max2D.DrawStrippedLine(_dottedPoints, minVertsDistance, Color.black, zPosition);
            // 使用图片绘制端点形状

            Max2D.DrawImage(pointMat, linearPair.A, _endpointImageSize, 0f);
            // Endpoint images follow linearPair and are drawn only while a dotted line exists.
            Max2D.DrawImage(pointMat, linearPair.B, _endpointImageSize, 0f);
        }
        if (_intersectPoint.Count > 0)
        {
            // 显示切线与切的图片相交的端点
            for (int i = 0; i < _intersectPoint.Count; i++)
            {
                // Markers stay after a cut until the next drag rebuilds them or Init clears them.
                Max2D.DrawImage(pointMat, _intersectPoint[i], _intersectImageSize, 0f);
            }
        }
    }
    //显示辅助线的端点
    public List<List<Vector2f>> GetHelpPointList()
    {
        // Returns the live list, not a copy; RevertOneStep uses its count to report whether help
        // was shown.
        return _helpDottedPoints;
    }
    public void Update()
    {
        // While an interstitial has paused time, a new single touch resumes it; this runs even
        // when clicking is disabled.
        if (GameManager.IsPlayingInterstitialVideo && Time.timeScale == 0 && Input.touchCount == 1)
        {
            touch1 = Input.GetTouch(0);
            if (touch1.phase == TouchPhase.Began)
            {
                Time.timeScale = 1f;
            }
        }

        if (!_isEnableClick)
        {
            return;
        }
        // Once the slice budget is used up, input is switched off for later frames; this frame
        // still carries on to UpdateLinear.
        if (_playerSliceCount >= _allowedSliceCount)
        {
            _isEnableClick = false;
        }

        // No cutting while the level, login or story level panel is open.
        var levelPanel = GameManager.Instance.GetLevelPanel();
        if (levelPanel != null && levelPanel.gameObject.activeSelf)
        {
            return;
        }

        var loginPanel = GameManager.Instance.GetLoginPanel();
        if (loginPanel != null && loginPanel.gameObject.activeSelf)
        {
            return;
        }

        var storyLevelPanel = GameManager.Instance.GetStoryLevelPanel();
        if (storyLevelPanel != null && storyLevelPanel.gameObject.activeSelf)
        {
            return;
        }

        UpdateLinear();
    }

    /// <summary>
    /// Updates for linear cutting operation.
    /// </summary>
    private void UpdateLinear()
    {
        Vector2f posInput = GetMousePosition();
        // A touch that begins, moves or ends while a UI object is selected is ignored.
        var curGo = EventSystem.current.currentSelectedGameObject;

        if (Input.touchCount == 1)
        {
            touch1 = Input.GetTouch(0);
            // With one finger, Began fixes end A, Moved and Ended move the end chosen by
            // touch1End, and Ended performs the cut.
            if (touch1.phase == TouchPhase.Began)
            {
                if (curGo != null)
                {
                    return;
                }
                Common.PlaySoundEffect("SFX:measure");
                linearPair.A.Set(GetInputPosition(touch1.position));
            }
            else if (touch1.phase == TouchPhase.Moved)
            {
                if (curGo != null)
                {
                    return;
                }

                // After a two-finger drag the remaining finger keeps the end it held: if finger
                // one lifted first, touch1End is true and this finger moves B.
                if (touch1End)
                {
                    linearPair.B.Set(GetInputPosition(touch1.position));
                }
                else
                {
                    linearPair.A.Set(GetInputPosition(touch1.position));
                }
                // Snaps to a help line, if one applies, before the dashes are rebuilt.
                RedressLinearPair();
                GenerateDottedPoints();
            }
            else if (touch1.phase == TouchPhase.Ended)
            {
                if (curGo != null)
                {
                    return;
                }

                if (touch1End)
                {
                    linearPair.B.Set(GetInputPosition(touch1.position));
                }
                else
                {
                    linearPair.A.Set(GetInputPosition(touch1.position));
                }
                RedressLinearPair();
                LinearSlice(linearPair);
            }
        }
        else if (Input.touchCount > 1)
        {
            touch1 = Input.GetTouch(0); // A左端点
            touch2 = Input.GetTouch(1); // B右端点
            // The sound plays only when both fingers touch down in the same frame.
            if (touch1.phase == TouchPhase.Began && touch2.phase == TouchPhase.Began)
            {
                Common.PlaySoundEffect("SFX:measure");
            }
            // Both ends follow the two fingers every frame until one lifts.
            linearPair.A.Set(GetInputPosition(touch1.position));
            linearPair.B.Set(GetInputPosition(touch2.position));

            RedressLinearPair();//根据帮助线的远点位置进行校正
            GenerateDottedPoints();
            // The cut happens only when both fingers lift in the same frame; otherwise touch1End
            // records which finger lifted, so single-touch mode moves the other end.
            if (touch1.phase == TouchPhase.Ended && touch2.phase == TouchPhase.Ended)
            {
                Common.PlaySoundEffect("SFX:cut");
                LinearSlice(linearPair);
            }
            else if (touch1.phase == TouchPhase.Ended)
            {
                touch1End = true;
            }
            else if (touch2.phase == TouchPhase.Ended)
            {
                touch1End = false;
            }
        }
    }
    /// <summary>
    /// Re-set the slice pair and correct it if in the area of translation.
    /// </summary>
    private void RedressLinearPair()
    {

        // Runs only while help lines exist; the three help lists are filled and cleared together,
        // so index i refers to the same help line in each.
        if (_helpDottedPoints.Count > 0)
        {
            for (int i = 0; i < _helplineTranslationRect.Count; i++)
            {
                // A zero-length line has no direction, so no snapping is tried.
                if (linearPair.A.Get() == linearPair.B.Get())
                {
                    return;
                }
                // The cut is snapped when MathHelper.IsLineIntersectSegment reports a crossing
                // with both the corner 0-1 edge and the corner 2-3 edge of a help line's
                // rectangle, which ShowHelp builds with width 0.5.
                if (MathHelper.IsLineIntersectSegment(
                    linearPair.A.Get(), linearPair.B.Get(),
                    _helplineTranslationRect[i][0].Get(),
                    _helplineTranslationRect[i][1].Get())
                && MathHelper.IsLineIntersectSegment(
                    linearPair.A.Get(), linearPair.B.Get(),
                    _helplineTranslationRect[i][2].Get(),
                    _helplineTranslationRect[i][3].Get()))
                {
                    // In either branch of the distance test, A and B are replaced by their nearest
                    // points on the help line, each computed from one help endpoint toward the
                    // other.
                    if (Vector2.Distance(_helpPointPairs[i].A.Get(), linearPair.A.Get())
                    <= Vector2.Distance(_helpPointPairs[i].B.Get(), linearPair.A.Get()))
                    {
                        Vector2 pos1 = MathHelper.NearestPointOnLine(_helpPointPairs[i].A.Get(),
                        _helpPointPairs[i].B.Get() - _helpPointPairs[i].A.Get(),
                        linearPair.A.Get()
                        );
                        Vector2 pos2 = MathHelper.NearestPointOnLine(_helpPointPairs[i].B.Get(),
                        _helpPointPairs[i].A.Get() - _helpPointPairs[i].B.Get(),
                        linearPair.B.Get()
                        );
                        linearPair.A.Set(new Vector2f(pos1));
                        linearPair.B.Set(new Vector2f(pos2));
                    }
                    else
                    {
                        Vector2 pos1 = MathHelper.NearestPointOnLine(_helpPointPairs[i].A.Get(),
                        _helpPointPairs[i].B.Get() - _helpPointPairs[i].A.Get(),
                        linearPair.A.Get()
                        );
                        Vector2 pos2 = MathHelper.NearestPointOnLine(_helpPointPairs[i].B.Get(),
                        _helpPointPairs[i].A.Get() - _helpPointPairs[i].B.Get(),
                        linearPair.B.Get()
                        );
                        linearPair.A.Set(new Vector2f(pos1));
                        linearPair.B.Set(new Vector2f(pos2));
                    }
                    // Only the first matching help line is used.
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Clear the old one and generate new dotted points.
    /// 绘制虚线（先清空旧点再生成新虚线点集）
    /// </summary>
    private void GenerateDottedPoints()
    {
        // Splits A-B into an even number of evenly spaced points taken in pairs, one dash per
        // pair. Example: a 2.3-unit line with spacing 0.5 gives ceil(4.6) = 5, bumped to 6, so t =
        // 0.2 and the points sit at 0, 0.2 | 0.4, 0.6 | 0.8, 1.0. A zero-length line gives num 0
        // and no points.
        _dottedPoints.Clear();
        int num = Mathf.CeilToInt(Vector2f.Distance(linearPair.A, linearPair.B) / minVertsDistance);
        // An even count keeps every pair complete and makes the final point fall at t = 1, on B.
        if (num % 2 == 1)
        {
            num++;
        }
        float t = 1f / (num - 1); // t越小，虚线越短

        for (int i = 0; i < num; i += 2)
        {
            _dottedPoints.Add(new Vector2f(Vector2f.Lerp(linearPair.A, linearPair.B, t * (i + 0))));
            _dottedPoints.Add(new Vector2f(Vector2f.Lerp(linearPair.A, linearPair.B, t * (i + 1))));
        }
        // Intersection markers are rebuilt only when this version flag is on; otherwise the old
        // list is left as it is.
        if (GameData.IsShowIntersectPointVersion())
        {
            // The level's shape is gone after the first cut: take the points from every piece.
            _intersectPoint.Clear();
            for (int i = 0; i < _sliceRootTransform.childCount; i++)
            {
                _intersectPoint.AddRange(MathHelper.GetListLineIntersectSlice(linearPair, _sliceRootTransform.GetChild(i).GetComponent<Slicer2D>().GetPolygonToSlice().pointsList));
            }
        }
    }

    /// <summary>
    /// Performs a linear slice with the specified slice.
    /// </summary>
    /// <param name="slice">Slice Pair.</param>
    private void LinearSlice(Pair2f slice)
    {
        // Whatever the outcome, the next single-finger drag moves end B again.
        touch1End = true;
        // Cuts every object in sliceLayer along the pair; only a cut that produced slices counts
        // against the budget.
        List<Slice2D> slices = Slicer2D.LinearSliceAll(slice, sliceLayer);

        if (slices.Count > 0)
        {
            Common.PlaySoundEffect("SFX:cut");

            if (GameData.GetEnableImpact())
            {
                WJUtils.PlayUIImpactFeedback(2);
            }

            _playerSliceCount++;
            // A separate copy is stored because linearPair is reused for the next drag.
            _sliceLines.Add(new Pair2f(new Vector2f(slice.A.GetX(), slice.A.GetY()), new Vector2f(slice.B.GetX(), slice.B.GetY())));
            // AfterSlice is started by name, so this string must keep matching the coroutine's
            // method name.
            StartCoroutine("AfterSlice");

            // The blade angle comes from the absolute slope, negated when the line falls from left
            // to right, then converted to degrees (57.2957795 degrees per radian). Example: A
            // (2,0), B (0,2) gives slope 1, negated to -1, so -45 degrees. A vertical cut divides
            // by zero, giving infinity and 90 degrees.
            float lineSlope = Mathf.Abs(slice.A.GetY() - slice.B.GetY()) / Mathf.Abs(slice.A.GetX() - slice.B.GetX());
            if (slice.A.GetY() < slice.B.GetY() && slice.A.GetX() > slice.B.GetX() || slice.B.GetY() < slice.A.GetY() && slice.B.GetX() > slice.A.GetX())
            {
                lineSlope = lineSlope * (-1);
            }
            lineSlope = 57.2957795f * Mathf.Atan(lineSlope);
            GameObject go = PlayCutBladeEffect(new Vector3(slice.A.GetX(), slice.A.GetY(), 0f),
                 new Vector3(slice.B.GetX(), slice.B.GetY(), 0f));
            go.transform.Rotate(0, 0, lineSlope);
        }
        // The dashes vanish after each release, whether or not the cut hit anything.
        _dottedPoints.Clear();
    }

    //恢复事件
    private void RevertLinearSlice(Pair2f slice)
    {
        // Used when replaying: slices again but does not count, record, play sound or spawn
        // effects; AfterSlice still runs for each replayed cut.
        List<Slice2D> slices = Slicer2D.LinearSliceAll(slice, sliceLayer);
        StartCoroutine("AfterSlice");
    }

    /// <summary>
    /// One frame after a cut, this switches off the curvy generator if there is one, hands the full
    /// cut list to every piece's ColliderLineRenderer2D, counts the pieces and raises SliceComplete
    /// with the slices left and the piece count.
    /// </summary>
    private IEnumerator AfterSlice()
    {
        yield return null;

        if (curvyGenerator != null)
        {
            curvyGenerator.SetActive(false);
        }
        for (int i = 0; i < _sliceRootTransform.childCount; i++)
        {
            ColliderLineRenderer2D renderer2d = _sliceRootTransform.GetChild(i).GetComponent<ColliderLineRenderer2D>();
            if (renderer2d != null)
            {
                renderer2d.SetSlicingLine(_sliceLines);
            }
        }
        _currentNumberOfPieces = _sliceRootTransform.childCount;

        if (SliceComplete != null)
        {
            SliceComplete(this, new SliceCompleteEventArgs(_allowedSliceCount - _playerSliceCount, _currentNumberOfPieces));
        }

        // Reaching the budget exactly locks the UI, stops drawing through _shouldShowSettlement
        // and starts the finish sequence.
        if (_playerSliceCount == _allowedSliceCount)
        {
            var gamePlay = GameManager.Instance.GetGamePlayMainUI();
            if (gamePlay != null)
            {
                gamePlay.SetLockUI(true);
            }
            _shouldShowSettlement = true;
            StartCoroutine(LevelFinish());
        }
    }

    /// <summary>
    /// Waits a frame, then gives each piece a whole-number share of the original area, scores the
    /// result, moves the pieces apart with labels, and schedules scale-up, ad and settlement by
    /// Invoke.
    /// </summary>
    private IEnumerator LevelFinish()
    {
        yield return null;
        GamePlayMainUI gamePlayUI = GameManager.Instance.GetGamePlayMainUI();
        if (gamePlayUI != null)
        {
            gamePlayUI.ResetHintPlay();
        }
        List<int> areaList = new List<int>(_sliceRootTransform.childCount);
        // Calculate every polygon area of all pieces
        for (int i = 0; i < _sliceRootTransform.childCount; i++)
        {
            Slicer2D slicer2D = _sliceRootTransform.GetChild(i).GetComponent<Slicer2D>();
            Polygon polygon = slicer2D.GetPolygonToSlice();
            // Each share is rounded to a whole percent; a piece that rounds to 0 is shown as 1
            // percent.
            int area = Mathf.RoundToInt(polygon.GetArea() / _originalArea * 100f);
            if (area == 0)
            {
                area = 1;
            }
            areaList.Add(area);
        }
        int total = 0;
        foreach (var item in areaList)
        {
            total += item;
        }
        // Rounding can make the sum miss 100, and one piece absorbs the gap. Over 100, the first
        // piece with the largest share is reduced: 34, 34, 33 (sum 101) becomes 33, 34, 33. Under
        // 100, the first piece is raised: 33, 33, 33 becomes 34, 33, 33.
        int adjustAreaIndex = 0;
        if (total > 100)
        {
            int max = 0;
            for (int i = 0; i < areaList.Count; i++)
            {
                if (max < areaList[i])
                {
                    max = areaList[i];
                    adjustAreaIndex = i;
                }
            }
            areaList[adjustAreaIndex] = areaList[adjustAreaIndex] - (total - 100);
        }
        else if (total < 100)
        {
            areaList[adjustAreaIndex] = areaList[adjustAreaIndex] + (100 - total);
        }
        // Stars use the adjusted shares, so the correction above can change the score.
        levelStar = CalculateStar(areaList);
        for (int i = 0; i < _sliceRootTransform.childCount; i++)
        {
            Slicer2D slicer2D = _sliceRootTransform.GetChild(i).GetComponent<Slicer2D>();
            Polygon polygon = slicer2D.GetPolygonToSlice();
            float polygonBottom = polygon.GetBounds().yMin;
            float polygonHeight = polygon.GetBounds().height;
            string percentText = areaList[i] + "%";
            // A four-star result on a 2- or 4-piece target shows the exact even split instead of
            // the rounded share.
            if (levelStar == 4)
            {
                switch (_targetNumberOfPieces)
                {
                    case 2:
                        percentText = "50%";
                        break;
                    case 4:
                        percentText = "25%";
                        break;
                }
            }

            // Slicing lines are cleared and outlines turned on before the pieces move apart.
            ColliderLineRenderer2D renderer2d = _sliceRootTransform.GetChild(i).GetComponent<ColliderLineRenderer2D>();
            if (renderer2d != null)
            {
                renderer2d.ClearSlicingLine();
                renderer2d.renderOutline = true;
            }
            Vector2f polygonCenter = Max2D.GetCenterPoint(polygon.pointsList);
            // Each piece moves along the direction from the original center to its own center, by
            // 15 percent of that distance, over 0.15 s after a 0.15 s delay.
            Vector2 moveVector = polygonCenter.Get() - _originalPolygonCenter;
            Vector3 direction = new Vector3(moveVector.normalized.x, moveVector.normalized.y);
            float offsetLength = moveVector.magnitude;
            Transform trans = _sliceRootTransform.GetChild(i);
            DOTween.To(() => trans.localPosition, value => trans.localPosition = value, trans.localPosition + direction * offsetLength * 0.15f, 0.15f).SetDelay(0.15f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                // percentY is how high the piece's bottom sits within the original shape, as a
                // share of its height, measured before the move; for example a bottom 1 unit above
                // the original bottom of a 4-unit-tall shape gives 0.25.
                float difference = polygonBottom - _originalPolygonBottom;
                float percentY = difference / _originalPolygonHeight;
                SpriteMesh2D sm = trans.GetComponent<SpriteMesh2D>();
                if (sm != null)
                {
                    sm.SetFlash(percentY, _rotateAngle);
                }
                float heightRatio = polygonHeight / _originalPolygonHeight;
                if (GameManager.Instance != null)
                {
                    // The label is placed at the piece center plus half the offset vector and
                    // sized by the piece's share of the original height.
                    GameManager.Instance.ShowSliceResultText(trans.gameObject, new Vector3(polygonCenter.GetX() + (direction * offsetLength * 0.5f).x, polygonCenter.GetY() + (direction * offsetLength * 0.5f).y
                   , 0f), percentText, heightRatio);
                }
                // When the level's move id is not "0", after 1.2 s each piece's world position
                // tweens to the offset vector itself, and its label moves to the canvas point
                // computed here.
                if (config != null && config.MoveId != "0")
                {
                    Vector2 textLocalPos;
                    Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Camera.main.WorldToScreenPoint(direction * offsetLength * 0.15f - trans.position), canvas.worldCamera, out textLocalPos);
                    DOTween.To(() => trans.position, value => trans.position = value, direction * offsetLength * 0.15f, 0.2f).SetDelay(1.2f).OnStart(() =>
                    {
                        if (GameManager.Instance != null)
                        {
                            GameManager.Instance.MoveSliceResultText(textLocalPos, percentText);
                        }
                    });
                }
            });
        }

        // Timed steps: pieces scale at 1.4 s, the interstitial shows at 1.5 s unless either
        // interstitial timing flag is set, and the settlement opens at 1.7 s.
        Invoke("ShowScaleSlicePieces", 1.4f);
        if (!GameData.IsPlayInterstitialBeforeShowButtons() && !GameData.IsPlayInterstitialAfterPressButtons())
        {
            Invoke("ShowInsertAd", 1.5f);
        }
        Invoke("ShowSettlement", 1.7f);
    }

    /// <summary>
    /// Grows every piece to 1.3 times its size over 0.5 s and moves its label to the piece's
    /// polygon center as each tween starts.
    /// </summary>
    private void ShowScaleSlicePieces()
    {
        if (GameManager.Instance == null)
        {
            return;
        }
        GamePlayMainUI gamePlayMainUI = GameManager.Instance.GetGamePlayMainUI();
        if (gamePlayMainUI == null)
        {
            return;
        }
        for (int i = 0; i < _sliceRootTransform.childCount; i++)
        {
            Slicer2D slicer2D = _sliceRootTransform.GetChild(i).GetComponent<Slicer2D>();
            DOTween.To(() => slicer2D.gameObject.transform.localScale, value => slicer2D.gameObject.transform.localScale = value, new Vector3(1.3f, 1.3f, 1.3f), 0.5f).OnStart(() =>
            {
                Vector2f polygonCenter = Max2D.GetCenterPoint(slicer2D.GetPolygonToSlice().pointsList);
                gamePlayMainUI.MoveSliceResultTextAfterScale(slicer2D.gameObject, new Vector3(polygonCenter.GetX(), polygonCenter.GetY(), 0f));
            });
        }
    }

    public void ShowInsertAd()
    {
        // Cancels any other pending Invoke of this method, so a direct call does not also fire
        // later.
        CancelInvoke("ShowInsertAd");
        // Interstitials start after level 4 in the early-video version and after level 10
        // otherwise; the level number is parsed from the name as in Init.
        int maxLevel = GameData.IsEarlyInsertVideoVersion() ? 4 : 10;
        int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        if (level > maxLevel)
        {
            Debug.Log("Play Insert Ad " + GameData.GetMaxPlayableLevel());

            RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
            RenveVanHelper.VideoLevel = GameData.GetMaxPlayableLevel();
            // A level with any stars is reported as a success and zero stars as a failure.
            GameManager.Instance.ShowInsertAds(levelStar > 0 ? AdsManager.EInserType.LevelSuccess : AdsManager.EInserType.LevelFailN);
            // The ad start time and the recover flag are recorded here and reset by Init.
            _adStartTime = Time.realtimeSinceStartup;
            _needRecover = true;
        }
    }

    public void CancelShowSettlement()
    {
        // Stops the pending ShowSettlement from opening the result screen and lets OnRenderObject
        // draw again.
        _shouldShowSettlement = false;
    }

    /// <summary>
    /// Reverts the one step.
    /// </summary>
    /// //恢复按钮
    public void RevertOneStep()
    {
        // ResetLinearPair zeroes the dragged line a frame later.
        StartCoroutine(ResetLinearPair());

        int count = _sliceLines.Count;
        // With no recorded cut, nothing is subtracted and the method falls through to the level
        // reset below.
        if (count >= 1)
        {
            _playerSliceCount -= 1;
            _sliceLines.RemoveAt(count - 1);
        }
        for (int i = _sliceRootTransform.childCount - 1; i >= 0; i--)
        {
            // DestroyImmediate removes the pieces now, so GetChild(0) below finds the freshly
            // loaded sprite rather than an old piece.
            GameObject.DestroyImmediate(_sliceRootTransform.GetChild(i).gameObject);
        }

        if (GameManager.Instance != null)
        {
            // The sprite is reloaded from the path Init took from the level's own template.
            UnityEngine.Object prefab = Resources.Load(string.Format("LevelSpritePrefab/{0}", config.SpritePath));
            GameObject mySprite = GameObject.Instantiate(prefab) as GameObject;
            if (mySprite != null)
            {
                mySprite.transform.parent = _sliceRootTransform;
            }

            // Only area and center are refreshed; bottom and height keep the values from
            // DelayInit.
            Transform child = _sliceRootTransform.GetChild(0);
            if (child != null)
            {
                Slicer2D slicer2D = child.GetComponent<Slicer2D>();
                if (slicer2D != null)
                {
                    Polygon polygon = slicer2D.GetPolygonToSlice();
                    _originalArea = polygon.GetArea();
                    _originalPolygonCenter = Max2D.GetCenterPoint(polygon.pointsList).Get();
                }
            }
        }
        // The remaining cuts are replayed in order on the fresh sprite, recreating the state from
        // before the last cut.
        if (_sliceLines.Count > 0)
        {
            for (int i = 0; i < _sliceLines.Count; i++)
            {
                RevertLinearSlice(_sliceLines[i]);
            }
        }
        else
        {
            // Undoing with no cuts left ends the attempt: tracking events are sent and the game is
            // reset as a failed level.
            if (GameManager.Instance != null)
            {
                int level = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                if (GameData.IsOnlyLifeVersion())
                {
                    RenveVanHelper.Level = level;
                    RenveVanHelper.Track("useEnergy", 0, GameManager.Instance.GetLevelDuration(), GameData.GetLivesCount());

                    Dictionary<string, string> eventDic = new Dictionary<string, string>();
                    eventDic.Add("level", GameManager.CurrentLevel.Replace("Level", string.Empty));
                    eventDic.Add("isPass", "0");
                    EventTrackingHelper.TrackEvent("useEnergy", eventDic);
                }

                RenveVanHelper.Level = level;
                // Levels below 10000 send levelEnd and levelStart with help usage and the best
                // star count, sending 4 when the level has a crown.
                if (level < 10000)
                {
                    RenveVanHelper.Track("levelEnd",
                    6, GetHelpPointList().Count > 0 ? 1 : 0,
                    GameData.GetSingleLevelCrown(level) == 1 ? 4 : GameData.GetSingleLevelStar(level),
                    GameData.GetLevelPlayedCount(level),
                    GameManager.Instance.GetLevelDuration(),
                    GameData.GetLevelPassStatus(level));
                    RenveVanHelper.Track("levelStart",
                    9);
                }
                else
                {
                    RenveVanHelper.Track("storyEnd",
                    GameManager.Instance.GetLevelDuration(),
                    6, GetHelpPointList().Count > 0 ? 1 : 0);
                    RenveVanHelper.Track("storyStart");
                }
                GameManager.Instance.ResetGame(false, false, GameData.IsOnlyLifeVersion(), AdsManager.EInserType.LevelFail, false);
            }
        }
    }

    private IEnumerator ResetLinearPair()
    {
        yield return null;
        linearPair.A.Set(0f, 0f);
        linearPair.B.Set(0f, 0f);
    }

    public void SetEnableClick(bool enableClick)
    {
        _isEnableClick = enableClick;
    }

    /// <summary>
    /// Calculates the star.
    /// </summary>
    /// <returns>The star.</returns>
    /// <param name="areaList">Area list.</param>
    private int CalculateStar(List<int> areaList)
    {
        // The spread is the largest difference between any two shares, in percent, scaled to 0 to
        // 1. Example: 34, 33, 33 gives 1, so 0.01.
        float varietyValue = 0;
        for (int i = 0; i < areaList.Count; i++)
        {
            for (int j = 0; j < areaList.Count; j++)
            {
                int areaI = areaList[i];
                int areaJ = areaList[j];
                if (Mathf.Abs(areaI - areaJ) > varietyValue)
                {
                    varietyValue = Mathf.Abs(areaI - areaJ);
                }
            }
        }
        varietyValue = varietyValue / 100f;
        // Any piece count other than the target scores 0. Otherwise the spread is checked against
        // the Grade4, Grade3, Grade2 and Grade1 thresholds in turn, from the old or new remark
        // table, and the first threshold it does not exceed sets the stars.
        if (_sliceRootTransform.childCount == _targetNumberOfPieces)
        {
            RemarkTemplateCommon remarkTemplateCommon = new RemarkTemplateCommon();
            if (!GameData.IsNewRemarkRule())
            {
                remarkTemplateCommon.Difference = RemarkTemplate.Tem("Grade4").Difference;
            }
            else
            {
                remarkTemplateCommon.Difference = BRemarkTemplate.Tem("Grade4").Difference;
            }
            if (varietyValue <= remarkTemplateCommon.Difference)
            {
                return 4;
            }
            else
            {
                if (!GameData.IsNewRemarkRule())
                {
                    remarkTemplateCommon.Difference = RemarkTemplate.Tem("Grade3").Difference;
                }
                else
                {
                    remarkTemplateCommon.Difference = BRemarkTemplate.Tem("Grade3").Difference;
                }
                if (varietyValue <= remarkTemplateCommon.Difference)
                {
                    // With help lines shown, a Grade3 result is raised to four stars.
                    if (_isShowingHelp)
                    {
                        return 4;
                    }
                    return 3;
                }
                else
                {
                    if (!GameData.IsNewRemarkRule())
                    {
                        remarkTemplateCommon.Difference = RemarkTemplate.Tem("Grade2").Difference;
                    }
                    else
                    {
                        remarkTemplateCommon.Difference = BRemarkTemplate.Tem("Grade2").Difference;
                    }
                    if (varietyValue <= remarkTemplateCommon.Difference)
                    {
                        return 2;
                    }
                    else
                    {
                        if (!GameData.IsNewRemarkRule())
                        {
                            remarkTemplateCommon.Difference = RemarkTemplate.Tem("Grade1").Difference;
                        }
                        else
                        {
                            remarkTemplateCommon.Difference = BRemarkTemplate.Tem("Grade1").Difference;
                        }
                        if (varietyValue <= remarkTemplateCommon.Difference)
                        {
                            return 1;
                        }
                    }
                }
            }
        }
        // Also reached when the spread exceeds even the Grade1 threshold.
        return 0;
    }

    /// <summary>
    /// Shows the settlement.
    /// </summary>
    private void ShowSettlement()
    {
        // Cancels any other pending call, then opens the result screen only if the settlement was
        // not cancelled.
        CancelInvoke("ShowSettlement");
        if (GameManager.Instance != null && _shouldShowSettlement)
        {
            GameManager.Instance.ShowSettlement(_sliceRootTransform.childCount, levelStar);
        }
    }

    /// <summary>
    /// Shows the gray.
    /// </summary>
    /// <param name="star">Star.</param>
    //切完后显示的效果 灰色
    public void ShowGray(int star)
    {
        // Only a zero-star result turns the pieces gray.
        if (star != 0)
        {
            return;
        }
        for (int i = 0; i < _sliceRootTransform.childCount; i++)
        {
            Transform trans = _sliceRootTransform.GetChild(i);
            SpriteMesh2D sm = trans.GetComponent<SpriteMesh2D>();
            if (sm != null)
            {
                sm.SetGray();
            }
        }
    }


    /// <summary>
    /// Moves the pieces out of screen.
    /// </summary>
    public void MovePiecesOutOfScreen()
    {
    }

    /// <summary>
    /// Gets the player slice count.
    /// </summary>
    /// <returns>The player slice count.</returns>
    public int GetPlayerSliceCount()
    {
        return _playerSliceCount;
    }

    public int GetCurrentNumberOfPieces()
    {
        return _currentNumberOfPieces;
    }

    public bool IsShowingHelp()
    {
        return _isShowingHelp;
    }

    /// <summary>
    /// Resets the sprite to the root's origin and rebuilds the help data from config. One help line
    /// is built per allowed cut, from the A, B and C coordinate pairs for cuts 1 to 3, so a budget
    /// above three adds no more. Each coordinate is an "x,y" string.
    /// </summary>
    public void ShowHelp()
    {
        if (sliceTarget != null)
        {
            sliceTarget.transform.localPosition = Vector3.zero;
        }
        _isShowingHelp = true;
        _helpDottedPoints.Clear();
        _helpPointPairs.Clear();
        _helplineTranslationRect.Clear();

        if (config != null)
        {
            int lineCount = config.TotalCutCount;
            for (int i = 0; i < lineCount; i++)
            {
                if (i == 0)
                {
                    // 加入帮助线 A1 A2
                    string[] strArray1 = config.PerfectSliceA1.Split(',');
                    Vector2f a1 = new Vector2f(float.Parse(strArray1[0]), float.Parse(strArray1[1]));
                    string[] strArray2 = config.PerfectSliceA2.Split(',');
                    Vector2f a2 = new Vector2f(float.Parse(strArray2[0]), float.Parse(strArray2[1]));
                    _helpPointPairs.Add(new Pair2f(a1, a2));
                    // The rectangle of width 0.5 around the line is the area in which
                    // RedressLinearPair snaps a cut onto it.
                    _helplineTranslationRect.Add(MathHelper.GetTranslationRect(a1, a2, HelplineTranslationRectWidth));
                    // Dashes are built the same way as in GenerateDottedPoints.
                    int num1 = Mathf.CeilToInt(Vector2f.Distance(a1, a2) / minVertsDistance);
                    if (num1 % 2 == 1)
                    {
                        num1++;
                    }
                    float t1 = 1f / (num1 - 1);
                    List<Vector2f> points1 = new List<Vector2f>();
                    for (int j = 0; j < num1; j += 2)
                    {
                        points1.Add(new Vector2f(Vector2f.Lerp(a1, a2, t1 * (j + 0))));
                        points1.Add(new Vector2f(Vector2f.Lerp(a1, a2, t1 * (j + 1))));
                    }
                    _helpDottedPoints.Add(points1);
                }
                if (i == 1)
                {
                    // 加入帮助线 B1 B2
                    string[] strArray3 = config.PerfectSliceB1.Split(',');
                    Vector2f b1 = new Vector2f(float.Parse(strArray3[0]), float.Parse(strArray3[1]));
                    string[] strArray4 = config.PerfectSliceB2.Split(',');
                    Vector2f b2 = new Vector2f(float.Parse(strArray4[0]), float.Parse(strArray4[1]));
                    _helpPointPairs.Add(new Pair2f(b1, b2));
                    _helplineTranslationRect.Add(MathHelper.GetTranslationRect(b1, b2, HelplineTranslationRectWidth));
                    int num2 = Mathf.CeilToInt(Vector2f.Distance(b1, b2) / minVertsDistance);
                    if (num2 % 2 == 1)
                    {
                        num2++;
                    }
                    float t2 = 1f / (num2 - 1);
                    List<Vector2f> points2 = new List<Vector2f>();
                    for (int j = 0; j < num2; j += 2)
                    {
                        points2.Add(new Vector2f(Vector2f.Lerp(b1, b2, t2 * (j + 0))));
                        points2.Add(new Vector2f(Vector2f.Lerp(b1, b2, t2 * (j + 1))));
                    }
                    _helpDottedPoints.Add(points2);
                }
                if (i == 2)
                {
                    // 加入帮助线 C1 C2
                    string[] strArray5 = config.PerfectSliceC1.Split(',');
                    Vector2f c1 = new Vector2f(float.Parse(strArray5[0]), float.Parse(strArray5[1]));
                    string[] strArray6 = config.PerfectSliceC2.Split(',');
                    Vector2f c2 = new Vector2f(float.Parse(strArray6[0]), float.Parse(strArray6[1]));
                    _helpPointPairs.Add(new Pair2f(c1, c2));
                    _helplineTranslationRect.Add(MathHelper.GetTranslationRect(c1, c2, HelplineTranslationRectWidth));
                    int num3 = Mathf.CeilToInt(Vector2f.Distance(c1, c2) / minVertsDistance);
                    if (num3 % 2 == 1)
                    {
                        num3++;
                    }
                    float t3 = 1f / (num3 - 1);
                    List<Vector2f> points3 = new List<Vector2f>();
                    for (int j = 0; j < num3; j += 2)
                    {
                        points3.Add(new Vector2f(Vector2f.Lerp(c1, c2, t3 * (j + 0))));
                        points3.Add(new Vector2f(Vector2f.Lerp(c1, c2, t3 * (j + 1))));
                    }
                    _helpDottedPoints.Add(points3);
                }
            }
        }
    }

    /// <summary>
    /// Clears the help.
    /// </summary>
    public void ClearHelp()
    {
        // All three help lists are cleared together so their indices stay aligned.
        _isShowingHelp = false;
        _helpDottedPoints.Clear();
        _helpPointPairs.Clear();
        _helplineTranslationRect.Clear();
    }
}
