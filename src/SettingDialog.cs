/*
 * Settings popup for music, sound effects and vibration. ShowDialog instantiates the prefab under
 * the scene's "Canvas", runs Init to load saved values into the toggles, then plays the default
 * show animation; the click handlers rely on fields Init sets. Each toggle handler writes its
 * setting and recolors the toggle background: clear when on, opaque white when off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingDialog : DialogBase
{
    private Toggle toggleMusic;
    private Image toggleMusicBg;
    private bool enableMusic;

    private Toggle toggleSound;
    private Image toggleSoundBg;
    private bool enableSound;

    //震动反馈
    private Toggle toggleImpact;
    private Image toggleImpactBg;
    private bool enableImpact;

    private GameObject btnPrivacy;
	private GameObject btnRestore;

    public static void ShowDialog()
    {
        var obj = Common.InstantiatePrefab("UI/Prefab/SettingDialog", GameObject.Find("Canvas"));
        var setting = obj.GetComponent<SettingDialog>();
        setting.Init();
        setting.Show(null);
    }

    protected void Init()
    {
        toggleMusic = transform.Find("content/Panel/TopLayout/ToggleMusic/Toggle").GetComponent<Toggle>();
        toggleMusicBg = transform.Find("content/Panel/TopLayout/ToggleMusic/Toggle/Background").GetComponent<Image>();
        // A stored 0, or no key at all since the default is 0, means not muted, so the toggle
        // starts on.
        toggleMusic.isOn = PlayerPrefs.GetInt("isSound2DMuteBackground", 0) == 0;
		btnRestore = transform.Find("content/Panel/BottomLayout/BtnRestore").gameObject;
		btnRestore.SetActive(false);
		if (toggleMusic.isOn)
        {
            toggleMusicBg.color = new Color(0,0,0,0);
        }
        else
        {
            toggleMusicBg.color = new Color(1f,1f,1f);
        }

        Debug.Log("音乐" + toggleMusic.isOn);

        toggleSound = transform.Find("content/Panel/TopLayout/ToggleSound/Toggle").GetComponent<Toggle>();
        toggleSoundBg = transform.Find("content/Panel/TopLayout/ToggleSound/Toggle/Background").GetComponent<Image>();
        toggleSound.isOn = PlayerPrefs.GetInt("isSound2DMuteSoundEffect", 0) == 0;
        if (toggleSound.isOn)
        {
            toggleSoundBg.color = new Color(0,0,0,0);
        }
        else
        {
            toggleSoundBg.color = new Color(1, 1, 1);
        }
        Debug.Log("音效" + toggleSound.isOn);
                
		toggleImpact = transform.Find("content/Panel/TopLayout/ToggleImpact/Toggle").GetComponent<Toggle>();
		toggleImpactBg = transform.Find("content/Panel/TopLayout/ToggleImpact/Toggle/Background").GetComponent<Image>();
		// Vibration state comes from GameData instead of PlayerPrefs.
		toggleImpact.isOn = GameData.GetEnableImpact();
		if (toggleImpact.isOn)
		{
			toggleImpactBg.color = new Color(0, 0, 0, 0);
		}
		else
		{
			toggleImpactBg.color = new Color(1, 1, 1);
		}
		Debug.Log("振动" + toggleImpact.isOn);

        btnPrivacy = transform.Find("content/Panel/BottomLayout/BtnPrivacy").gameObject;
        // The privacy button appears only when Gdpr.IsEu() reports true.
        btnPrivacy.SetActive(Gdpr.IsEu());
    }

    public void OnClickClose()
    {
        // Re-shows the login panel, if one exists, before the dialog hides and, with Hide's
        // default, destroys itself.
        var loginpanel = GameManager.Instance.GetLoginPanel();
        if (loginpanel != null)
        {
            loginpanel.gameObject.SetActive(true);
        }
        Hide(null);
    }

    public void OnClickShare()
    {
		string path = Application.persistentDataPath + "/ShareIcon.png";
		// The share image is written to persistent storage only once, as PNG from the ShareIcon
		// texture in Resources, which is then unloaded. Later shares reuse the file.
		if (!System.IO.File.Exists(path))
		{
			Texture2D png = Resources.Load<Texture2D>("ShareIcon");
			System.IO.File.WriteAllBytes(path, png.EncodeToPNG());
			Resources.UnloadAsset(png);
		}
		
        // The text comes from string template @1076; the second argument is a store link.
        NCUtils.ShareMore(StringsTemplate.Tem("@1076").text, "market://details?id=com.example.cutitmodu", path);
    }

    public void OnClickUIImpactFeedback()
    {
        Common.PlaySoundEffect("Common:button");
        // Saves the toggle state and reads it back, so the heavy haptic pulse plays only when
        // vibration has just been turned on.
        GameData.SetEnableImpact(toggleImpact.isOn);
        if (GameData.GetEnableImpact())
        {
            WJUtils.PlayUIImpactFeedback(UIImpactFeedbackStyle.UIImpactFeedbackStyleHeavy);
        }
        if (toggleImpact.isOn)
        {
            toggleImpactBg.color = new Color(0, 0, 0, 0);
        }
        else
        {
            toggleImpactBg.color = new Color(1, 1, 1);
        }
    }

    public void OnClickPrivacy()
    {
        Common.PlaySoundEffect("Common:button");
        TopGdprTips.isshow = false;
        Gdpr.ChangeToThis(1, API.StartGame, API.GDPR_MT);
    }

	public void OnClickRestorePurchase()
	{
        Common.PlaySoundEffect("Common:button");
        // The static delegate must be set before InAppRestore so results reach this handler.
        // Success and RepeatedPurchase both mark the restore and turn ads off; other results are
        // only logged.
        IapManager.restoreFinishDelegate = (string sku, IapManager.IapResult result) =>
        {
            Debug.Log("InAppRestore Sku : " + sku + ", Result : " + result);
            if (result == IapManager.IapResult.Success || result == IapManager.IapResult.RepeatedPurchase)
            {
				Debug.Log("恢复购买成功");
                GameData.SetRestoreIAP();
                GameData.SetNoAds(true);
                WJUtils.RemoveAds();
            }
        };
        IapManager.InAppRestore();
        Common.PlaySoundEffect("Common:button");
    }

    public void OnClickRank()
    {
        Common.PlaySoundEffect("Common:button");
    }

    public void OnClickSoundMusic()
    {
        // Mute is the inverse of the toggle's current state. For example, toggle off sets
        // MuteBackground true and paints the background white.
        WJSound2D.MuteBackground = !toggleMusic.isOn;
        Common.PlaySoundEffect("Common:button");
        if (toggleMusic.isOn)
        {
            toggleMusicBg.color = new Color(0, 0, 0, 0);
        }
        else
        {
            toggleMusicBg.color = new Color(1, 1, 1);
        }
    }

    public void OnClickSoundEffect()
    {
        // Same pattern as the music handler, applied to sound effects.
        WJSound2D.MuteSoundEffect = !toggleSound.isOn;
        Common.PlaySoundEffect("Common:button");
        if (toggleSound.isOn)
        {
            toggleSoundBg.color = new Color(0, 0, 0, 0);
        }
        else
        {
            toggleSoundBg.color = new Color(1, 1, 1);
        }
    }
}
