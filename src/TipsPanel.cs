/*
 * Shows a short text tip over a background image and fades both out on its own. ShowTips cancels
 * any running fade, makes both objects fully opaque and restarts the timer. Update counts time
 * and, 2.5 seconds after the last ShowTips, starts 0.5-second linear alpha tweens that deactivate
 * each object when done, so a tip is gone 3 seconds after it appeared. HideTips removes the tip at
 * once. All three methods share the two tween ids, so a newer call can kill an older fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipsPanel : Singleton<TipsPanel>
{
    public Text textTips;

    public Image imageBackground;

    private float showTime = 0f;
    private bool isStartFadeout = false;
    /// <summary>
    /// This is the total on-screen time, and the fade takes the last 0.5 seconds of it.
    /// </summary>
    private readonly float MaxShowTime = 3.0f;

    private void Awake()
    {
        DoUIAdaption();
    }

    public void ShowTips(string tips)
    {
        // Clearing the flag lets Update start a new fade for this tip.
        this.isStartFadeout = false;

        // Killing the tweens first stops an old fade from lowering alpha, or deactivating the
        // objects through its OnComplete, after the reset below.
        DOTween.Kill("TweenTipsImage");
        DOTween.Kill("TweenTipsText");
        this.imageBackground.gameObject.SetActive(true);
        // Only alpha is set to 1; the image's RGB is kept.
        this.imageBackground.color = new Color(this.imageBackground.color.r, this.imageBackground.color.g, this.imageBackground.color.b, 1.0f);
        this.textTips.gameObject.SetActive(true);
        this.textTips.color = new Color(this.textTips.color.r, this.textTips.color.g, this.textTips.color.b, 1.0f);

        this.textTips.text = tips;
        this.showTime = 0.0f;
    }

    private void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            RectTransform rectTrans = this.imageBackground.GetComponent<RectTransform>();
            Vector3 rawPos = rectTrans.anchoredPosition3D;
            // This raises the background by 130 units from its prefab position.
            rectTrans.anchoredPosition3D = rawPos + new Vector3(0.0f, 130.0f, 0.0f);
        }
    }

    private void Update()
    {
        this.showTime += Time.deltaTime;
        // With MaxShowTime at 3.0, this fires once showTime reaches 2.5; isStartFadeout stops it
        // from firing again every frame.
        if (this.showTime >= (this.MaxShowTime - 0.5f) && !this.isStartFadeout)
        {
            this.isStartFadeout = true;
            DOTween.Kill("TweenTipsImage");
            // The target keeps the RGB captured at this moment and drives only alpha to 0.
            DOTween.To(() => this.imageBackground.color, value => this.imageBackground.color = value, new Color(this.imageBackground.color.r, this.imageBackground.color.g, this.imageBackground.color.b, 0.0f), 0.5f).SetEase (Ease.Linear).SetId("TweenTipsImage").OnComplete(() => 
                {
                    this.imageBackground.gameObject.SetActive(false);
                });

            DOTween.Kill("TweenTipsText");
            DOTween.To(() => this.textTips.color, value => this.textTips.color = value, new Color(this.textTips.color.r, this.textTips.color.g, this.textTips.color.b, 0.0f), 0.5f).SetEase (Ease.Linear).SetId("TweenTipsText").OnComplete(() => 
            {
                this.textTips.gameObject.SetActive(false);
            });
        }
    }

    public void HideTips()
    {
        this.isStartFadeout = false;
        // The tweens are killed before deactivating, so no pending OnComplete acts on a later tip.
        DOTween.Kill("TweenTipsImage");
        DOTween.Kill("TweenTipsText");
        this.imageBackground.gameObject.SetActive(false);
        this.textTips.gameObject.SetActive(false);
    }
}
