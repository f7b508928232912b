/*
 * Drives the whole game through Boot's command player and checks what it prints and the statics it
 * leaves behind. The areas covered are the launch set-up and its delayed calls, reminders and the
 * level timer around losing focus, and when a resume shows an interstitial and how that pauses
 * time. Also covered are why an interstitial is refused, the rewarded help video, the back key and
 * purchase-failure tracking. Each test gets a Boot from the field initializer that has already
 * booted the game. Dispose puts back WJUtils.AdsReady and LoadingScene.IsLoading, focuses and
 * quits the game, then deletes its data folder.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ApplicationTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so each test has its own booted
    /// game and data folder.
    /// </summary>
    private readonly Boot _boot = new Boot();

    public void Dispose()
    {
        // Boot's constructor resets GameManager's flags and the last-interstitial time but not
        // these two, so a test that turned ads off or marked a load in progress would pass that on
        // to the next boot.
        WJUtils.AdsReady = true;
        LoadingScene.IsLoading = false;
        _boot.Run("focus on", "quit");
        _boot.Dispose();
    }

    /// <summary>What the game printed while the action ran.</summary>
    private string Logged(Action action)
    {
        // Same capture as Boot.Run, but for code called directly rather than through commands: the
        // length before the action marks where its output starts.
        int from = _boot.Output.GetStringBuilder().Length;
        action();
        return _boot.Output.ToString().Substring(from);
    }

    private string Resume()
    {
        // Pauses and unpauses the app; the tests read the resume-time interstitial decision from
        // what this prints.
        return _boot.Run("pause on", "pause off");
    }

    [Fact]
    public void LaunchSetsUpTheSdksLoadsTheGameAndRunsTheLateCalls()
    {
        // The constructor has already booted the game, so everything in Output so far is the
        // launch log.
        string launch = _boot.Output.ToString();
        Assert.Contains("WJUtils.Start(com.lanvirex.cutitmodu)", launch);
        Assert.Contains("IapManager.Init", launch);
        ApplicationScene app = UnityEngine.Object.FindObjectOfType<ApplicationScene>();
        Assert.NotNull(app.GetComponent<AdsManager>());
        Assert.NotNull(GameManager.Instance);

        // The handler list is private and static, so reflection reads it; the scene found above
        // must be one of its targets.
        FieldInfo gdpr = typeof(WJUtils).GetField("OnShowGDPRDialog", BindingFlags.NonPublic | BindingFlags.Static);
        Assert.Contains(((Delegate)gdpr.GetValue(null)).GetInvocationList(), d => d.Target == (object)app);

        // The late calls have not run 3.5 seconds into play, but they have by 7.5 seconds, the two
        // waits added together.
        Assert.DoesNotContain("loginTimeToInstall", _boot.Run("wait 3.5"));
        string late = _boot.Run("wait 4");
        Assert.Contains("RenveVanHelper.Track loginTimeToInstall.0", late);
        Assert.Contains("===== Late Facebook Active Event.", late);
    }

    [Fact]
    public void BackgroundSetsTheRemindersAndStopsTheLevelTimer()
    {
        _boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1");
        // Losing focus while a level runs (started by the tap and one second's wait) schedules the
        // three reminders, in this order, with their template texts.
        _boot.Run("focus off");
        float duration = GameManager.Instance.GetLevelDuration();
        Assert.Equal(new[] { "notify:nextday", "notify:thirdday", "notify:fourthday" }.Select(k => MessageTemplate.Tem(k).Text), WJUtils.LocalNotifications);

        _boot.Run("wait 2");
        // Two seconds in the background leave the duration unchanged, so the timer stopped.
        Assert.Equal(duration, GameManager.Instance.GetLevelDuration());

        _boot.Run("focus on", "wait 1");
        // Regaining focus clears the reminders and restarts the timer.
        Assert.Empty(WJUtils.LocalNotifications);
        Assert.True(GameManager.Instance.GetLevelDuration() > duration);
    }

    [Fact]
    public void ResumeShowsAnInterstitialOnlyInItsVariantPastLevelFiveOutsideTheShop()
    {
        // Level 6 is past five, but in the default group a resume shows nothing; in group b the
        // shop still blocks it, and only outside the shop does it show.
        GameData.SetMaxPlayableLevel(6);
        Assert.DoesNotContain("ShowInterstitial", Resume());

        GameData.SetAbType("b");
        GameManager.IsShopping = true;
        Assert.DoesNotContain("ShowInterstitial", Resume());

        GameManager.IsShopping = false;
        Assert.Contains("WJUtils.ShowInterstitial", Resume());
    }

    [Fact]
    public void InterstitialStopsTimeUntilATouchOrItsClose()
    {
        GameData.SetAbType("b");
        GameData.SetMaxPlayableLevel(6);
        Resume();
        // While the interstitial plays, time stands still; the drag is the touch that restores it.
        Assert.Equal(0f, Time.timeScale);
        _boot.Run("drag 0 4 0 -4");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("interstitial.2.6.None", _boot.Run("wait 1"));

        // Resuming again at once falls within the cooldown and is tracked as Cooldown; after 35
        // more seconds one is shown again, and with no touch, time comes back by itself within 1.5
        // seconds.
        Assert.Contains("interstitial.3.6.Cooldown", Resume());
        _boot.Run("wait 35");
        Resume();
        Assert.Equal(0f, Time.timeScale);
        _boot.Run("wait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameManager.IsPlayingInterstitialVideo);
    }

    [Fact]
    public void InterstitialIsRefusedWithNoAdsWithinTheCooldownOrWhenNoneIsReady()
    {
        Action show = () => AdsManager.ShowInsertAds(AdsManager.EInserType.LevelEnd);
        GameData.SetNoAds(true);
        Assert.DoesNotContain("interstitial", Logged(show));

        GameData.SetNoAds(false);
        // Thirty seconds back is inside the cooldown; -100 leaves the cooldown long past, so the
        // NotReady result comes only from AdsReady.
        AdsManager.Time_Last_InsertAds = Time.realtimeSinceStartup - 30f;
        Assert.Contains("TrackADS interstitial.3.5.Cooldown", Logged(show));

        AdsManager.Time_Last_InsertAds = -100f;
        WJUtils.AdsReady = false;
        Assert.Contains("TrackADS interstitial.3.5.NotReady", Logged(show));
    }

    [Fact]
    public void RewardedVideoCallsBackWhenWatchedAndShowsAMessageWhenNotReady()
    {
        GameData.SetMaxPlayableLevel(6);
        _boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1");
        WJUtils.AdsReady = false;
        // With no ad ready, the help tap opens a MessageDialog showing string @1015, and the
        // restart with help is not tracked.
        string refused = _boot.Run("tap GamePlayMainUI OnClickHelp", "wait 1.5", "show");
        Assert.Contains("dialogs: MessageDialog", refused);
        Assert.Equal(StringsTemplate.Tem("@1015").text, UnityEngine.Object.FindObjectOfType<MessageDialog>().lblMsg.text);
        Assert.DoesNotContain("levelStart.10", refused);

        // The help video's callback, on success only, reports a restart with help.
        WJUtils.AdsReady = true;
        Assert.Contains("RenveVanHelper.Track levelStart.10", _boot.Run("tap GamePlayMainUI OnClickHelp", "wait 1.5"));
    }

    [Fact]
    public void BackKeyReachesTheSdkUnlessASceneIsLoading()
    {
        Assert.Contains("WJUtils.CallAction_Void(BackButtonClicked", _boot.Run("back"));
        // While a scene is loading, the back key never reaches the SDK.
        LoadingScene.IsLoading = true;
        Assert.DoesNotContain("CallAction_Void", _boot.Run("back"));
    }

    [Fact]
    public void PurchaseFailureIsTrackedWithWhereItHappened()
    {
        // Both purchases fail in this run; the last field tells the login panel's no-ads button
        // (0) apart from the shop's coin pack (1).
        Assert.Contains("RenveVanHelper.Track iap.3.Failed.0", _boot.Run("tap LoginPanel OnClickNoAds"));
        Assert.Contains("RenveVanHelper.Track iap.3.Failed.1", _boot.Run("tap LoginPanel OnClickShop", "tap ShopCoinTab ButtonEvent_Purchase Coin900"));
    }
}
