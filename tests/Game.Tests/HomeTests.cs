/*
 * Drives the home screen through a Boot object that runs text commands (tap, wait, show, quit) and
 * returns the printed output, which each test searches for expected lines. Stored state is read
 * back through static members such as GameData, WJSound2D, GameManager and IapManager. Every test
 * creates its own Boot in a using declaration, so it is disposed when the test method ends. The
 * nested Strings class clears StringsTemplate's cached table so a test can switch language, and
 * Home looks up a child of the live LoginPanel for direct component checks. Some tests quit and
 * boot a new Player on the same data directory to see what a restart keeps.
 */
using System.IO;
using TORVILOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    /// <summary>Lets a test read the texts again in another language.</summary>
    private class Strings : StringsTemplate
    {
        /// <summary>
        /// Writes the language into SettingReader's object, then clears the inherited init flag and
        /// cached data so the next text lookup reads the table again in that language; the caller
        /// re-enables components afterwards so they show the new texts.
        /// </summary>
        public static void Reload(Language language)
        {
            SettingReader.ScriptableObject.Language = language;
            msIsInit = false;
            msData.Clear();
        }
    }

    /// <summary>
    /// The path is relative to the first LoginPanel found; Transform.Find returns null for a
    /// missing path, so a caller's GetComponent would then throw.
    /// </summary>
    private static Transform Home(string path)
    {
        return Object.FindObjectOfType<LoginPanel>().transform.Find(path);
    }

    [Fact]
    public void StoryButtonsAndLivesNodeFollowTheGroupAndProgress()
    {
        using var boot = new Boot();
        // In the starting group the grey story button is absent, and tapping a missing path yields
        // an error line instead of throwing.
        Assert.Contains("error: nothing at Center/BtnStartStoryGrey", boot.Run("tap Center/BtnStartStoryGrey"));

        // OnClickSwitchAB moves to the other group, where the grey button exists and, while the
        // story is locked, shows the unlock tip.
        string grey = boot.Run("tap LoginPanel OnClickSwitchAB", "tap Center/BtnStartStoryGrey OnClickStartStoryGrey", "show");
        Assert.Contains("text Canvas/TipsPanel/textTips: Complete Stage 1 to unlock", grey);
        Assert.Contains("error: nothing at Center/BtnStartStory", boot.Run("tap Center/BtnStartStory"));

        // Unlocking levels swaps in the normal story button; the one-second wait lets the screen
        // change before show prints it.
        string open = boot.Run("tap LoginPanel OnClickUnlockLevel", "tap Center/BtnStartStory OnClickStartStory", "wait 1", "show");
        Assert.Contains("screen: StoryLevelPanel", open);

        // The lives node is set up when the home screen wakes: the next run in group b shows it.
        boot.Run("quit");
        // A new Player on the same data directory and output boots again from what was saved, and
        // later commands on boot print through the same output.
        new Player(boot.DataDir, boot.Output).Boot();
        Assert.Contains("Top/LifeNode/textLifeCount: 0/25", boot.Run("tap LoginPanel OnClickEmptyEnergy", "show"));
    }

    [Fact]
    public void NoAdsIsGrantedOnlyByAPaidPurchase()
    {
        using var boot = new Boot();
        boot.Run("tap TopLeft/BtnNoAds OnClickRestorePurchase");
        // No success answer is queued, so this purchase fails and no-ads stays off, just as after
        // the restore tap above.
        Assert.Contains("RenveVanHelper.Track iap.3.2.0", boot.Run("tap TopLeft/BtnNoAds OnClickNoAds"));
        Assert.False(GameData.GetNoAds());

        // Only the next billing request is answered with success, so each paid test queues its own
        // answer.
        IapManager.AnswerNextWithSuccess();
        Assert.Contains("RenveVanHelper.Track iap.2", boot.Run("tap TopLeft/BtnNoAds OnClickNoAds"));
        Assert.True(GameData.GetNoAds());
        // Once no-ads is granted the button is gone from the screen.
        Assert.Contains("error: nothing at TopLeft/BtnNoAds", boot.Run("tap TopLeft/BtnNoAds"));
    }

    [Fact]
    public void ShareWritesItsIconOnce()
    {
        using var boot = new Boot();
        string icon = Path.Combine(boot.DataDir, "ShareIcon.png");
        Assert.Contains("NCUtils.ShareMore(\"I am playing #CutIt!", boot.Run("tap LoginPanel OnClickShare"));
        // Overwriting the icon with a marker shows whether the second share writes the file again;
        // the assertion below expects the marker to survive.
        File.WriteAllText(icon, "kept");
        Assert.Contains(icon, boot.Run("tap LoginPanel OnClickShare"));
        Assert.Equal("kept", File.ReadAllText(icon));
    }

    [Fact]
    public void HomeSoundAndVibrationButtonsFlipTheirSettings()
    {
        using var boot = new Boot();
        // One tap on each button flips music and effects from unmuted to muted and impact feedback
        // from on to off.
        boot.Run("tap LoginPanel OnClickSoundMusic", "tap LoginPanel OnClickSoundEffect", "tap LoginPanel OnClickUIImpactFeedback");
        Assert.True(WJSound2D.MuteBackground);
        Assert.True(WJSound2D.MuteSoundEffect);
        Assert.False(GameData.GetEnableImpact());
        // The music sprite is read under SettingBgB and the other two under SettingBgA, so both
        // settings groups on the home screen are expected to follow the settings.
        Assert.Equal("musicoff", Home("SettingBgB/BtnSoundMusic").GetComponent<Image>().sprite.name);
        Assert.Equal("soundoff", Home("SettingBgA/BtnSoundEffect").GetComponent<Image>().sprite.name);
        Assert.False(Home("SettingBgA/BtnImpact").gameObject.activeSelf);

        // A second tap flips music back, and the SettingBgA music button changes sprite too.
        boot.Run("tap LoginPanel OnClickSoundMusic");
        Assert.False(WJSound2D.MuteBackground);
        Assert.Equal("music", Home("SettingBgA/BtnSoundMusic").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SettingDialogStartsFromAndSavesTheSettings()
    {
        using var boot = new Boot();
        // Music is muted before the dialog opens, so its toggle must start off; the method name is
        // spelled as the code spells it.
        boot.Run("tap LoginPanel OnClickSoundMusic", "tap LoginPanel OnClickSetttingButton", "wait 1");
        Toggle music = Object.FindObjectOfType<SettingDialog>().transform.Find("content/Panel/TopLayout/ToggleMusic/Toggle").GetComponent<Toggle>();
        Assert.False(music.isOn);
        Assert.Contains("error: nothing at BtnPrivacy", boot.Run("tap BtnPrivacy"));

        // Each toggle flips its setting once from the state left above: music unmuted, effects
        // muted, impact off.
        boot.Run("tap ToggleMusic/Toggle OnClickSoundMusic", "tap ToggleSound/Toggle OnClickSoundEffect", "tap ToggleImpact/Toggle OnClickUIImpactFeedback");
        Assert.False(WJSound2D.MuteBackground);
        Assert.True(WJSound2D.MuteSoundEffect);
        Assert.False(GameData.GetEnableImpact());

        IapManager.AnswerNextWithSuccess();
        boot.Run("tap SettingDialog OnClickRestorePurchase");
        Assert.True(GameData.GetNoAds());

        string home = boot.Run("tap SettingDialog OnClickClose", "wait 1", "show");
        // Removing carriage returns lets the trailing newline match on any line ending, and the
        // newline makes sure no other screen is listed after TipsPanel.
        Assert.Contains("screen: LoginPanel, TipsPanel\n", home.Replace("\r", string.Empty));
    }

    [Fact]
    public void DebugMenuSetsGoldLivesHintsAndClearsData()
    {
        using var boot = new Boot();
        boot.Run("tap LoginPanel OnClickAdd1000G");
        Assert.Equal(1000, GameData.GetGoldCount());
        boot.Run("tap LoginPanel OnClickMinus1000G");
        Assert.Equal(0, GameData.GetGoldCount());
        boot.Run("tap LoginPanel OnClickEmptyEnergy");
        Assert.Equal(0, GameData.GetLivesCount());
        boot.Run("tap LoginPanel OnClickFullEnergy");
        Assert.Equal(25, GameData.GetLivesCount());

        boot.Run("tap LoginPanel OnClickHintFree");
        Assert.True(GameManager.IsDebugFreeHint);
        boot.Run("tap LoginPanel OnClickHintFree");
        Assert.False(GameManager.IsDebugFreeHint);

        boot.Run("tap LoginPanel OnClickUnlockLevel", "tap LoginPanel OnClickSwitchAB");
        // Unlocking all levels makes the max playable level equal to the number of entries in the
        // level table.
        Assert.Equal(BLevelCutTemplate.Dic().Count, GameData.GetMaxPlayableLevel());
        boot.Run("tap LoginPanel OnClickClearData");
        // Clearing data resets progress to level 1, the group to "a" and lives to the full 25.
        Assert.Equal(1, GameData.GetMaxPlayableLevel());
        Assert.Equal("a", GameData.GetAbType());
        Assert.Equal(25, GameData.GetLivesCount());
        // Directory.CreateDirectory does nothing if the folder exists, so this only brings it back
        // if clearing the data removed it.
        Directory.CreateDirectory(boot.DataDir);
    }

    [Fact]
    public void TipsShowTheirTextAndFadeAndANewTipStartsOver()
    {
        using var boot = new Boot();
        TipsPanel.Instance.ShowTips("first");
        // After 2.7 seconds the first tip still shows, but its alpha has already dropped below 1.
        Assert.Contains("textTips: first", boot.Run("wait 2.7", "show"));
        Assert.True(TipsPanel.Instance.textTips.color.a < 1f);

        TipsPanel.Instance.ShowTips("second");
        // A new tip restores full alpha at once instead of continuing the fade.
        Assert.Equal(1f, TipsPanel.Instance.textTips.color.a);
        Assert.Contains("textTips: second", boot.Run("wait 2", "show"));
        // The second tip still shows after 2 seconds and is gone 1.1 seconds later, 3.1 seconds
        // after it started.
        Assert.DoesNotContain("textTips", boot.Run("wait 1.1", "show"));
    }

    [Fact]
    public void LocalizationShowsTheTextsAndSpritesOfTheLanguage()
    {
        using var boot = new Boot();
        Transform home = Object.FindObjectOfType<LoginPanel>().transform;
        // A Text and an Image are added under the home panel with UGUILocalization keys; the short
        // wait lets the components set themselves up before show.
        GameObject label = new GameObject("Label");
        label.transform.SetParent(home);
        label.AddComponent<Text>();
        label.AddComponent<UGUILocalization>().key = "@1098";
        GameObject logo = new GameObject("Logo");
        logo.transform.SetParent(home);
        logo.AddComponent<Image>();
        logo.AddComponent<UGUILocalization>().key = "@1001";
        Assert.Contains("LoginPanel/Label: Complete Stage 1 to unlock", boot.Run("wait 0.1", "show"));
        Assert.Equal("logo", logo.GetComponent<Image>().sprite.name);

        // Turning the label off and on makes it look up its key again; an unknown key logs an
        // error and leaves the earlier text in place.
        label.GetComponent<UGUILocalization>().key = "@nokey";
        label.SetActive(false);
        label.SetActive(true);
        Assert.Contains("[Error] ====> @nokey <==== does not exist.", boot.Output.ToString());
        Assert.Contains("LoginPanel/Label: Complete Stage 1 to unlock", boot.Run("show"));

        label.GetComponent<UGUILocalization>().key = "@1098";
        // The text cache is static, so finally switches back to English even if an assertion
        // fails, keeping later tests in English.
        try
        {
            // After the reload each component is turned off and on so it picks up the Chinese text
            // and the Chinese logo sprite.
            Strings.Reload(Language.Chinese);
            label.SetActive(false);
            label.SetActive(true);
            logo.SetActive(false);
            logo.SetActive(true);
            Assert.Contains("LoginPanel/Label: 完成第一章后开启", boot.Run("show"));
            Assert.Equal("logo_cn", logo.GetComponent<Image>().sprite.name);
        }
        finally
        {
            Strings.Reload(Language.English);
        }
    }
}
