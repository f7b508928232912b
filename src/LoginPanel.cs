/*
 * Drives the home screen panel. Awake caches every child node by path, applies device-specific
 * layout offsets and shows the cross-promotion view, choosing the iPad or the regular view; Update
 * re-shows it about every three seconds. OnEnable refreshes counters, button visibility and a
 * looping scale tween each time the panel is shown. The lives text follows the static
 * GameData.OnLivesUpdate event, which Awake subscribes to and OnDestroy unsubscribes from. Click
 * handlers route to GameManager, dialogs, purchase flows and debug actions, and the start and
 * sound handlers do nothing while _isLock is set through SetLockUI.
 */
using DG.Tweening;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoginPanel : MonoBehaviour
{
    private Text textTotalCrownCount; // 冠冕 - 总收集数量
    private Text textTotalStarCount; // 成就数 - 总星星数
    #region UI
    private GameObject settingBgA;
    private GameObject settingBgB;
    private Button btnSoundEffectA;
    private Button btnSoundMusicA;
    private Button btnSoundEffectB;
    private Button btnSoundMusicB;
    private GameObject top;
    /// <summary>
    /// When true, OnClickSoundMusic, OnClickSoundEffect and OnClickStartGameButton return at once;
    /// SetLockUI sets it and LoginPanelStartGameAfterEnergyFlyComplete clears it.
    /// </summary>
    private bool _isLock = false;
    private GameObject debugMenu;
    private Text textHintFree;
    private Text textGroupInfo; // AB实验属性
    #endregion

    #region Nodes
    private GameObject gdprButtonA;
    private GameObject gdprButtonB;
    private GameObject btnStore;
    private GameObject btnSkin;
    private GameObject btnRank;
    private GameObject btnRestore;
    private GameObject lifeNode;
    private Text textLifeCount;
    private GameObject btnImpactA;
    private GameObject btnImpactB;

    private Transform energyTransform;
    private Transform energyFlyEndPos;
    private Animator energyAnimator;
    private RectTransform crossPromoViewIpad;
    private RectTransform crossPromoView;
    private GameObject btnNoAds;
    private LayoutGroup layoutGroup;
    private GameObject btnStart;
    private GameObject btnStoryLevel;
    private GameObject btnStoryLevelGrey;
    #endregion

    void Awake()
    {
        // OnDestroy removes this same handler, so the static event stops calling into a panel that
        // has been destroyed.
        GameData.OnLivesUpdate += OnLivesUpdate;
        // Every Find path is relative to this panel; if a child is renamed, Find returns null and
        // the .gameObject or GetComponent call that follows throws, so the prefab hierarchy must
        // match these strings.
        debugMenu = transform.Find("Debug").gameObject;
        debugMenu.SetActive(false);
        textHintFree = transform.Find("Debug/BtnHintFree/text").GetComponent<Text>();
        // The label text also serves as the toggle state that OnClickHintFree reads, so these
        // exact strings must match the ones it compares against.
        if (GameManager.IsDebugFreeHint) textHintFree.text = "HintFree:on";
        else textHintFree.text = "HintFree:off";
        top = transform.Find("Top").gameObject;
        textTotalCrownCount = transform.Find("Top/Crown/textCrownCount").GetComponent<Text>();
        textTotalStarCount = transform.Find("Top/Star/textStarCount").GetComponent<Text>();
        lifeNode = transform.Find("Top/LifeNode").gameObject;
        textLifeCount = transform.Find("Top/LifeNode/textLifeCount").GetComponent<Text>();
        textGroupInfo = transform.Find("Debug/BtnSwitchABC/text").GetComponent<Text>();
        // The life counter is visible only in the lives-only version; its text is first written in
        // Start.
        lifeNode.SetActive(GameData.IsOnlyLifeVersion());
        energyTransform = transform.Find("Energy");
        energyFlyEndPos = transform.Find("EnergyEndPos");
        energyAnimator = energyTransform.GetComponent<Animator>();
        crossPromoView = transform.Find("CrossPromoView").GetComponent<RectTransform>();
        crossPromoViewIpad = transform.Find("CrossPromoViewIpad").GetComponent<RectTransform>();

        btnNoAds = transform.Find("TopLeft/BtnNoAds").gameObject;
        btnRank = transform.Find("TopLeft/BtnRank").gameObject;
        btnStart = transform.Find("Bottom/BtnStart").gameObject;

        btnStoryLevel = transform.Find("Center/BtnStartStory").gameObject;
        btnStoryLevelGrey = transform.Find("Center/BtnStartStoryGrey").gameObject;
        settingBgA = transform.Find("SettingBgA").gameObject;
        settingBgB = transform.Find("SettingBgB").gameObject;
        btnSoundEffectA = transform.Find("SettingBgA/BtnSoundEffect").GetComponent<Button>();
        btnSoundMusicA = transform.Find("SettingBgA/BtnSoundMusic").GetComponent<Button>();
        btnImpactA = transform.Find("SettingBgA/BtnImpact").gameObject;
        btnSoundEffectB = transform.Find("SettingBgB/BtnSoundEffect").GetComponent<Button>();
        btnSoundMusicB = transform.Find("SettingBgB/BtnSoundMusic").GetComponent<Button>();
        btnImpactB = transform.Find("SettingBgB/BtnImpact").gameObject;



        // DoUIAdaption reads top, debugMenu and crossPromoView, so it must run after the lookups
        // above.
        DoUIAdaption();

        API.ShowNewCrossForCenterBottomHop(0, Common.IsIpad() ? crossPromoViewIpad : crossPromoView);
    }
    void OnDestroy()
    {
        GameData.OnLivesUpdate -= OnLivesUpdate;
    }

    void Update()
    {
        // With a targetFrameRate of 60 the divisor is 180, so the promo is re-shown on frames 180,
        // 360 and so on, roughly every three seconds at full rate.
        if (Time.frameCount % (Application.targetFrameRate * 3) == 0)
        {
            API.ShowNewCrossForCenterBottomHop(0, Common.IsIpad() ? crossPromoViewIpad : crossPromoView);
        }
    }

    void Start()
    {
        #region TopGdpr
        TopGdprTips.Create(API.StartGame, API.GDPR_MT);
        #endregion
        // The life count is written here, once every root of the scene has woken.
        OnLivesUpdate(GameData.GetLivesCount());
    }

    void OnEnable()
    {
        // Killing the tween by its id before starting a new one keeps each re-enable from stacking
        // another endless tween, and resetting the scale makes every pulse run from 1 to 1.05.
        DOTween.Kill("BtnStartBreath");
        btnStart.transform.localScale = Vector3.one;
        // A loop count of -1 with Yoyo pulses forever, taking 0.5 seconds to grow and 0.5 seconds
        // to shrink.
        DOTween.To(() => btnStart.transform.localScale, value => btnStart.transform.localScale = value, new Vector3(1.05f, 1.05f, 1), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear).SetId("BtnStartBreath");

        textTotalCrownCount.text = GameData.GetTotalCrownCount().ToString();
        textTotalStarCount.text = GameData.GetTotalStarCount().ToString();

        
        Common.PlaySoundEffect("SFX:titleIn");

        // The NoAds button is hidden once the purchase is recorded; the IAP check below can hide
        // it regardless.
        btnNoAds.SetActive(!GameData.GetNoAds());

        textGroupInfo.text = "group_" + GameData.GetAbType();
        energyTransform.gameObject.SetActive(false);

        // 实验逻辑
        if (GameData.IsStoryLevelVersion()){
            // A max playable level above 12 shows the active story button and 12 or below shows
            // the grey one, so 13 gives active and 12 gives grey. Outside the story version both
            // buttons are hidden. RefreshStoryButton repeats the same rule.
            if (GameData.GetMaxPlayableLevel() > 12){
                
                btnStoryLevel.SetActive(true);
                
                btnStoryLevelGrey.SetActive(false);
            }
            else{
                btnStoryLevel.SetActive(false);
                
                btnStoryLevelGrey.SetActive(true);
            }
        }else{
            btnStoryLevel.SetActive(false);
            
            btnStoryLevelGrey.SetActive(false);
        }
        
        
        // This runs last, so with IAP disabled it overrides the NoAds visibility set above and
        // also hides the rank button.
        if (Common.IsIapDisabled())
        {
            btnNoAds.SetActive(false);
            btnRank.SetActive(false);
        }
    }

    public void ShowCrossPromo()
    {
        API.ShowNewCrossForCenterBottomHop(0, Common.IsIpad() ? crossPromoViewIpad : crossPromoView);
    }


    /// <summary>
    /// The offsets are added to the current anchored positions and run only from Awake, so calling
    /// this again would apply them twice. The two promo adjustments stack: a device that matches
    /// both the iPad check and the tall-screen check moves by -20 + 150 = +130.
    /// </summary>
    private void DoUIAdaption()
    {
        // iPhone X series devices move the top bar and the debug menu down by 80 units.
        if (Common.IsIphoneXSeries())
        {
            RectTransform topRectTransform = top.GetComponent<RectTransform>();
            Vector3 topAnchoredPos = topRectTransform.anchoredPosition3D;
            topRectTransform.anchoredPosition3D = topAnchoredPos + new Vector3(0, -80f, 0);

            RectTransform debugRectTransform = debugMenu.GetComponent<RectTransform>();
            Vector3 debugAnchoredPos = debugRectTransform.anchoredPosition3D;
            debugRectTransform.anchoredPosition3D = debugAnchoredPos + new Vector3(0, -80f, 0);
        }

        // Only the phone promo view is moved here, although on iPad Awake shows
        // crossPromoViewIpad.
        if (Common.IsIpad())
        {
            Vector3 promoAnchoredPos = crossPromoView.anchoredPosition3D;
            crossPromoView.anchoredPosition3D = promoAnchoredPos + new Vector3(0, -20f, 0);
        }

        // The float cast keeps the ratio from being integer division: 1080x2340 gives 2.17, which
        // passes, while 1080x1920 gives 1.78, which does not.
        if ((float)(Screen.height) / Screen.width >= 2f)
        {
            Vector3 promoAnchoredPos = crossPromoView.anchoredPosition3D;
            crossPromoView.anchoredPosition3D = promoAnchoredPos + new Vector3(0, 150, 0);
        }
    }

    private void OnLivesUpdate(int totalCount)
    {
        // The argument is ignored and the current count is read again, giving text such as "3/5"
        // when MaxLives is 5.
        textLifeCount.text = GameData.GetLivesCount() + "/" + LivesSystem.Instance.MaxLives;
    }

    #region Buttons

    public void OnClickSetttingButton()
    {
        Common.PlaySoundEffect("Common:button");

        // The panel hides itself and the promo before the settings dialog opens.
        gameObject.SetActive(false);
       
        API.HideNewCrossHop();

        SettingDialog.ShowDialog();
    }

    // ButtonUnlockLevel
    public void OnClickUnlockLevel()
    {
        // This is a debug unlock. With a Count of 20, levels 1 to 19 each get one star, the star
        // total is set to 19 and the max playable level to 20.
        for (int i = 1; i < BLevelCutTemplate.Dic().Count; i++)
        {
            PlayerPrefs.SetInt("FiftyFifty_SingleLevelStarCount" + i, 1);
        }
        PlayerPrefs.SetInt("FiftyFifty_StarCount", BLevelCutTemplate.Dic().Count - 1);

        PlayerPrefs.SetInt("FiftyFifty_MaxPlayableLevel", BLevelCutTemplate.Dic().Count);
        // Save flushes the keys before RefreshStoryButton reads the new max level.
        PlayerPrefs.Save();

        RefreshStoryButton();
    }
    // ButtonClearData
    public void OnClickClearData()
    {
        
        // Wipes all prefs and deletes the whole persistent data folder, then adds a full set of
        // lives so the tester does not start with none.
        PlayerPrefs.DeleteAll();
        // The Exists check guards the recursive delete, because Directory.Delete throws when the
        // folder is missing.
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }

        GameData.ModLivesCount(LivesSystem.Instance.MaxLives);
        
      
        RefreshStoryButton();
    }

    // ButtonSwitchABTest
    public void OnClickSwitchAB()
    {
        // The group toggles only between "a" and "b"; any other stored value leaves the type and
        // the label unchanged but still refreshes the story button.
        if (GameData.GetAbType() == "a")
        {
            GameData.SetAbType("b");
            textGroupInfo.text = "group_b";
        }
        else if (GameData.GetAbType() == "b")
        {
            GameData.SetAbType("a");
            textGroupInfo.text = "group_a";
            
            RefreshStoryButton();
        }
        
        RefreshStoryButton();
    }
    
    // 刷新段位赛按钮。用于调试时切换
    private void RefreshStoryButton(){
       
        if (GameData.IsStoryLevelVersion()){
            if (GameData.GetMaxPlayableLevel() > 12){
                btnStoryLevel.SetActive(true);
                
                btnStoryLevelGrey.SetActive(false);
            }
            else{
                btnStoryLevel.SetActive(false);
                
                btnStoryLevelGrey.SetActive(true);
            }
        }else{
            btnStoryLevel.SetActive(false);
            
            btnStoryLevelGrey.SetActive(false);
        }
    }

    // ButtonHintFree
    public void OnClickHintFree()
    {
        // The current state is taken from the label text, not from GameManager.IsDebugFreeHint.
        if (textHintFree.text == "HintFree:off")
        {
            GameManager.IsDebugFreeHint = true;
            textHintFree.text = "HintFree:on";
        }
        else
        {
            GameManager.IsDebugFreeHint = false;
            textHintFree.text = "HintFree:off";
        }
    }
    #endregion

    #region Sound
    /// <summary>
    /// A stored value of 0 means unmuted and shows the on sprite. The A and B buttons are both
    /// updated, whichever settings background is visible, and each sprite is loaded from Resources
    /// on every call.
    /// </summary>
    private void RefreshSoundButtonsStatus()
    {
        btnSoundEffectA.GetComponent<Image>().sprite = PlayerPrefs.GetInt("isSound2DMuteSoundEffect", 0) == 0 ? Resources.Load<Sprite>("UI/Texture/Login/sound") : Resources.Load<Sprite>("UI/Texture/Login/soundoff");
        btnSoundMusicA.GetComponent<Image>().sprite = PlayerPrefs.GetInt("isSound2DMuteBackground", 0) == 0 ? Resources.Load<Sprite>("UI/Texture/Login/music") : Resources.Load<Sprite>("UI/Texture/Login/musicoff");
        btnSoundEffectB.GetComponent<Image>().sprite = PlayerPrefs.GetInt("isSound2DMuteSoundEffect", 0) == 0 ? Resources.Load<Sprite>("UI/Texture/Login/sound") : Resources.Load<Sprite>("UI/Texture/Login/soundoff");
        btnSoundMusicB.GetComponent<Image>().sprite = PlayerPrefs.GetInt("isSound2DMuteBackground", 0) == 0 ? Resources.Load<Sprite>("UI/Texture/Login/music") : Resources.Load<Sprite>("UI/Texture/Login/musicoff");
    }

    public void SetLockUI(bool isLock)
    {
        _isLock = isLock;
    }

    public void OnClickSoundMusic()
    {
        if (_isLock)
            return;
        // v is true when the stored flag is not 1, so the assignment flips the state: a flag of 0
        // sets mute to true. RefreshSoundButtonsStatus then reads the same key, so the icons show
        // whatever that key holds afterwards.
        var v = !(PlayerPrefs.GetInt("isSound2DMuteBackground", 0) == 1);
        WJSound2D.MuteBackground = v;
        RefreshSoundButtonsStatus();
        Common.PlaySoundEffect("Common:button");
    }

    public void OnClickSoundEffect()
    {
        if (_isLock)
            return;
        var v = !(PlayerPrefs.GetInt("isSound2DMuteSoundEffect", 0) == 1);
        WJSound2D.MuteSoundEffect = v;
        RefreshSoundButtonsStatus();
        Common.PlaySoundEffect("Common:button");
    }
    #endregion


    //StartGameButton
    public void OnClickStartGameButton()
    {
        if (_isLock)
            return;
        GameManager.IsShopping = false;

        API.HideNewCrossHop();

        Common.PlaySoundEffect("Common:button");

        // A star on the last level (index Count) means every level is cleared, so the level select
        // panel opens instead of a level.
        if (GameData.GetSingleLevelStar(BLevelCutTemplate.Dic().Count) > 0)
        {

            if (GameManager.Instance != null)
            {
                if (TipsPanel.Instance != null) TipsPanel.Instance.HideTips();
                GameManager.Instance.ShowLevelPanel();
            }
        }
        else
        {
            if (GameManager.Instance != null)
            {

                // In the lives-only version, zero lives opens the add-life dialog instead of
                // starting a level.
                if (GameData.IsOnlyLifeVersion() && GameData.GetLivesCount() == 0)
                {
                    if (TipsPanel.Instance != null) TipsPanel.Instance.HideTips();
                    AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.homepage);
                }
                else
                {
                    // Any level panel that is open is hidden, and tips are cleared, before the
                    // level starts.
                    var levelPanel = GameManager.Instance.GetLevelPanel();
                    if (levelPanel != null)
                    {
                        levelPanel.gameObject.SetActive(false);
                    }
                    if (TipsPanel.Instance != null) TipsPanel.Instance.HideTips();

                    if (GameData.IsOnlyLifeVersion())
                    {
                        GameManager.Instance.StartLevelFromLoginPanel();
                    }
                    else
                    {
                        // 收集版不扣命
                        GameManager.Instance.StartLevelFromLoginPanel();
                    }

                }
            }
        }
    }

    private void LoginPanelStartGameAfterEnergyFlyComplete()
    {
        // Releasing the lock first lets the start and sound buttons respond again.
        _isLock = false; 
        energyTransform.gameObject.SetActive(false);
        GameManager.Instance.StartLevelFromLoginPanel();
    }


    //ButtonRank
    public void OnClickRank()
    {
        Common.PlaySoundEffect("Common:button");
    }

    //ButtonNoAds
    public void OnClickNoAds()
    {
        Common.PlaySoundEffect("Common:button");
        GameManager.IsShopping = true;
        StoreTemplate config = StoreTemplate.Tem("NoAds");
        string purchaseTimeStr = "Level" + GameData.GetMaxPlayableLevel();
        
        RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
        // iap.1.-.-
        RenveVanHelper.Track("iap", 1, string.Empty, 0);
        // The callback is assigned before InAppPurchase is called, and assigning it replaces any
        // earlier purchase delegate.
        IapManager.purchaseFinishDelegate = (sku, result) =>
        {
            Debug.Log("购买回调" + result);
            // Both Success and RepeatedPurchase grant NoAds, but only Success sends the purchase
            // and pay events. A repeated purchase is tracked as iap 3 with code 3, a cancel as
            // code 1 and any other failure as code 2.
            if (result == IapManager.IapResult.Success || result == IapManager.IapResult.RepeatedPurchase)
            {
                var skuInfo = IapManager.GetSkuInfo(config.IapId);
                // numericPrice is read with a '.' decimal separator, whatever the device's culture.
                var price = float.Parse(skuInfo.numericPrice, System.Globalization.CultureInfo.InvariantCulture);
                var currency = skuInfo.currency;
                var productID = skuInfo.identifier;
                string itemName = config.key;

                OnShopPurchaseSuccess("NoAds");

                if (result == IapManager.IapResult.Success)
                {
                    Debug.Log("购买成功");
                    
                    EventTrackingHelper.TrackPurchaseEvent(price, currency, productID, itemName);
                    
                    RenveVanHelper.Level = GameData.GetMaxPlayableLevel();

                    // iap.2.-.-
                    RenveVanHelper.Track("iap", 2, string.Empty, 0);

                    // The price is sent in hundredths: a numericPrice of "0.99" in USD gives 0.99
                    // * 100 and then "99.USD". Convert.ToInt32 rounds to the nearest value, so a
                    // float result of 98.9999 still becomes 99.
                    string itemPrice = Convert.ToInt32(Convert.ToSingle(skuInfo.numericPrice, System.Globalization.CultureInfo.InvariantCulture) * 100).ToString() + "." +
                                       currency;
                    // pay.0...
                    RenveVanHelper.Track("pay", 0, itemName, itemPrice);
                }
                else
                {
                    RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
                    RenveVanHelper.Track("iap", 3, 3, 0);
                }
            }
            else
            {
                Debug.Log("购买失败" + result);
                if (result == IapManager.IapResult.UserCancelled)
                {
                    RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
                    RenveVanHelper.Track("iap", 3, 1, 0);
                }
                else
                {
                    RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
                    RenveVanHelper.Track("iap", 3, 2, 0);
                }
            }
        };
        IapManager.InAppPurchase(config.IapId);
    }
    
    
    #region IAP
    /// <summary>
    /// Only the "NoAds" key has an effect; any other key found in StoreTemplate does nothing, and a
    /// key not found there is logged as an error.
    /// </summary>
    public void OnShopPurchaseSuccess(string key)
    {
        StoreTemplate stc = StoreTemplate.Tem(key);
        if (stc != null)
        {
            if (key == "NoAds")
            {
                Debug.Log("NoAds购买成功");
                GameData.SetNoAds(true);
                WJUtils.RemoveAds();
                btnNoAds.SetActive(!GameData.GetNoAds());
            }
        }
        else
        {
            Debug.LogError("Invilid Shop purchase key " + key);
        }
    }

    // ButtonRestore
    public void OnClickRestorePurchase()
    {
        Common.PlaySoundEffect("Common:button");
        // Only a RepeatedPurchase result counts as a restored purchase; every other result is
        // ignored without feedback.
        IapManager.restoreFinishDelegate = (sku, result) =>
        {
            {
                if (result == IapManager.IapResult.RepeatedPurchase)
                {
                    Debug.Log("恢复购买成功");
                    GameData.SetRestoreIAP();
                    GameData.SetNoAds(true);
                    WJUtils.HideAds();
                    btnNoAds.SetActive(!GameData.GetNoAds());
                }
            }
        };
        IapManager.InAppRestore();
    }
    #endregion

    //ButtonPrivacy
    public void OnClickPrivacy()
    {
        Common.PlaySoundEffect("Common:button");
        // The flag is cleared before Gdpr.ChangeToThis opens the privacy page.
        TopGdprTips.isshow = false;
        Gdpr.ChangeToThis(1, API.StartGame, API.GDPR_MT);
    }


    //ButtonSkin
    public void OnClickSkin()
    {
        Common.PlaySoundEffect("Common:button");
        SkinDialog.ShowDialog();
    }

    //ButtonAdd1000G
    public void OnClickAdd1000G()
    {
        Common.PlaySoundEffect("Common:button");
        GameData.ModGoldCount(1000);
    }

    //ButtonMinus1000G
    public void OnClickMinus1000G()
    {
        Common.PlaySoundEffect("Common:button");
        GameData.ModGoldCount(-1000);
    }


    //ShopButton
    public void OnClickShop()
    {
        Common.PlaySoundEffect("Common:button");
        ShopDialog.ShowDialog();
    }

    //LifeNode_button
    public void OnClickLifeNode()
    {
        Common.PlaySoundEffect("Common:button");
        // When lives are already full, a tip is shown and the add-life dialog is skipped.
        if (GameData.GetLivesCount() == LivesSystem.Instance.MaxLives)
        {
            TipsPanel.Instance.ShowTips(StringsTemplate.Tem("@1072").text);
            return;
        }
            

        AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.homepage);
    }

    //ImpactButton
    public void OnClickUIImpactFeedback()
    {
        Common.PlaySoundEffect("Common:button");
        // The setting is flipped first, so the feedback plays only when impact has just been
        // turned on, and turning it off gives no vibration.
        GameData.SetEnableImpact(!GameData.GetEnableImpact());
        if (GameData.GetEnableImpact())
        {
            WJUtils.PlayUIImpactFeedback(2);
        }
        RefreshImpactButton();
    }

    //ImpactButton
    private void RefreshImpactButton()
    {
        // On iPhone, only the button under the active settings background is shown and updated,
        // with A checked before B; btn_shake02 means enabled and btn_shake01 disabled. On any
        // other device both buttons are hidden.
        if (WJUtils.IsIPhone())
        {
            if (settingBgA.activeSelf)
            {
                btnImpactA.SetActive(true);
                btnImpactA.GetComponent<Image>().sprite = Resources.Load<Sprite>(GameData.GetEnableImpact() ? "UI/Texture/Login/btn_shake02" : "UI/Texture/Login/btn_shake01");
            }
            else if (settingBgB.activeSelf)
            {
                btnImpactB.SetActive(true);
                btnImpactB.GetComponent<Image>().sprite = Resources.Load<Sprite>(GameData.GetEnableImpact() ? "UI/Texture/Login/btn_shake02" : "UI/Texture/Login/btn_shake01");
            }
        }
        else
        {
            btnImpactA.SetActive(false);
            btnImpactB.SetActive(false);
        }
    }


    //DebugButtons
    //ButtonEnergyFull
    public void OnClickFullEnergy()
    {
        Common.PlaySoundEffect("Common:button");
        GameData.ModLivesCount(LivesSystem.Instance.MaxLives);
    }

    //ButtonEnergyEmpty
    public void OnClickEmptyEnergy()
    {
        Common.PlaySoundEffect("Common:button");
        // The refill time is set to now plus one refill interval before the lives are drained, so
        // the countdown starts from a full interval.
        GameData.SetNextLifeRefillTime(LivesSystem.Instance.NowTimeSeconds() + LivesSystem.Instance.LifeRefillTime);
        GameData.ModLivesCount(-LivesSystem.Instance.MaxLives);
    }
    
    //分享按钮
    public void OnClickShare()
    {
        string shareiconPath = Application.persistentDataPath + "/ShareIcon.png";
        // The icon file is written once to persistent storage and reused on later shares; the
        // Resources texture is unloaded after it has been encoded.
        if (!File.Exists(shareiconPath))
        {
            Texture2D shareIcon = Resources.Load<Texture2D>("ShareIcon");
            File.WriteAllBytes(shareiconPath, shareIcon.EncodeToPNG());
            Resources.UnloadAsset(shareIcon);
        }
        
        NCUtils.ShareMore(StringsTemplate.Tem("@1076").text, "market://details?id=com.example.puzzleapp" , shareiconPath);
    }

    /// <summary>
    ///  点击开始段位赛
    /// </summary>
    public void OnClickStartStory(){
        
        if (GameManager.Instance != null){
            GameManager.Instance.ShowStoryLevelPanel();
            
            // chooseStory.2.-.-
            RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
            // The event records both the max playable level, set just above, and the max playable
            // story level.
            RenveVanHelper.Track("chooseStory", 2, GameData.GetMaxPlayableStoryLevel());
        }
    }

    /// <summary>
    ///  点击置灰的开始段位赛按钮
    /// </summary>
    public void OnClickStartStoryGrey(){
        // The grey button only shows a tip; it never opens the story panel.
        TipsPanel.Instance.ShowTips(StringsTemplate.Tem("@1098").text);
    }
    
    
}
