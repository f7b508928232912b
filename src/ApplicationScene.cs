/*
 * Boots the app when its object wakes: after the base setup it runs Initialize, adds an AdsManager
 * component, loads GameScene, hooks the WJUtils purchase-failure and GDPR-dialog events, stops
 * AppsFlyer tracking unless Gdpr.MTIsOpen returns true, and schedules LoginTimeToInstall five
 * seconds later. Focus changes keep GameManager.IsForeground in step and replace the pending local
 * notifications, while coming back from pause may show an interstitial ad. Delayed calls go
 * through Unity's Invoke, which finds methods by string name, so renaming those methods silently
 * stops them from running.
 */
using System;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class ApplicationScene : WJApplication
{
    private static Action startGameCallback;
    private static Action<int, string> gdprCallback;

    public ApplicationScene()
    {

    }

    protected override void SuperOnAwake()
    {
        base.SuperOnAwake();
        Initialize();
        gameObject.AddComponent<AdsManager>();

        // Unity completes this scene load in a later frame, so the event subscriptions below still
        // run during this call.
        SceneManager.LoadScene("GameScene");

        WJUtils.OnIapFail += OnIapFail;

        if (!Gdpr.MTIsOpen())
        {
            AppsFlyerEventHelper.StopTracking();
        }

        WJUtils.OnShowGDPRDialog += OnShowGDPRDialog;

        Invoke("LoginTimeToInstall", 5f);
    }

    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            WJUtils.ClearAllLocalNotifications();
            Debug.Log($"ApplicationScene--------进入前台 {DateTime.Now}");
            GameManager.IsForeground = true;
        }
        else
        {
            // Clearing first keeps each focus loss from adding to reminders left over from an
            // earlier one.
            WJUtils.ClearAllLocalNotifications();
            WJUtils.AddCommonLocalNotifications(
                MessageTemplate.Tem("notify:nextday").Text,
                MessageTemplate.Tem("notify:thirdday").Text,
                MessageTemplate.Tem("notify:fourthday").Text
                );
            Debug.Log($"ApplicationScene--------进入后台 {DateTime.Now}");
            GameManager.IsForeground = false;
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            FacebookEventHelper.TrackAppActivateEvent();
            // Needs a max playable level above five, so level 6 qualifies and level 5 does not,
            // and no shopping in progress.
            if (GameData.IsShowInterstitialAfterApplicationFocus() && GameData.GetMaxPlayableLevel() > 5 && !GameManager.IsShopping)
            {
                RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
                RenveVanHelper.VideoLevel = GameData.GetMaxPlayableLevel();
                AdsManager.ShowInsertAds(AdsManager.EInserType.BackToGame);
            }
        }
    }

    void Initialize()
    {
        Application.targetFrameRate = 45;

        WJUtils.Start("com.lanvirex.cutitmodu", "YOUR_APP_SECRET");

        RenveVanHelper.Init("YOUR_APP_ID", "YOUR_APP_KEY");
        RenveVanHelper.TriggerAppStartEvent();

        AppsFlyerEventHelper.Init(string.Empty, "com.lanvirex.cutitmodu");

        Invoke("triggerFacebookActiveEvent", 8f);

        IapManager.Init();

        WJUtils.SetTorvilorNativeAndroidVersion(2);
    }

    void triggerFacebookActiveEvent()
    {
        Debug.Log($"===== Late Facebook Active Event.");
        FacebookEventHelper.TrackAppActivateEvent();
    }

    void OnIapFail(string result)
    {        
        RenveVanHelper.Level = GameData.GetMaxPlayableLevel();

        // The ShopDialog.Instance checks make the two Track calls exclusive, so a failure is
        // logged at most once: last argument 0 for the visible login panel, 1 for the shop.
        if(GameManager.Instance != null)
        {
            LoginPanel loginPanel = GameManager.Instance.GetLoginPanel();
            //在登录页面上的充值失败
            if (loginPanel != null && loginPanel.gameObject.activeSelf && ShopDialog.Instance == null)
            {
                RenveVanHelper.Track("iap", 3, result, 0);
            }

            //在Shop界面上的充值失败
            if (ShopDialog.Instance != null)
            {
                RenveVanHelper.Track("iap", 3, result, 1);
            }
        }
    }

    void OnShowGDPRDialog()
    {
        Gdpr.ShowOnAppLaunch(API.StartGame, API.GDPR_MT);

        API.HideNewCrossHop();
    }

    void LoginTimeToInstall()
    {
        Debug.Log($"-----FB:{FB.IsInitialized}");
        GameData.LoginTimeToInstall();
    }
}
