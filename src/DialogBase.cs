/*
 * Base for popup dialogs that animate a child named "content" and a backdrop named "mask" with
 * DOTween. Show picks one of three entry animations and stores the mode in mPopupMode. Hide later
 * reads that field to play the matching exit, so Hide relies on an earlier Show. Each animation
 * gets a completion callback, which the public methods wrap so the virtual hook fires before the
 * caller's callback. Hide can then destroy the object. Tweens are tagged by target or id, so a new
 * animation can kill a running one first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DialogBase : MonoBehaviour
{
    public enum DialogPopupMode
    {
        ScaleOutbackWithAlpha,
        ShowOnlyWithMove,
        ShowFromRightMoveInto
    }

    /// <summary>
    /// Shape shared by every Show_ and Hide_ animation: each takes a callback it invokes when its
    /// main tween completes.
    /// </summary>
    protected delegate void EventShowDialogCallback(ED_Void callback);
    protected GameObject mContent = null;
    protected CanvasGroup mContentCanvasGroup = null;
    /// <summary>
    /// Alpha the mask's CanvasGroup reaches at the end of FadeinMask; subclasses can lower it
    /// before showing.
    /// </summary>
    protected float mMaskAlpha = 1;
    protected Image mMask = null;
    protected CanvasGroup mMaskCanvasGroup = null;
    protected DialogPopupMode mPopupMode;

    /// <summary>
    /// Unity's Awake and Start forward to virtual methods, so subclasses extend setup by overriding
    /// instead of redeclaring the messages.
    /// </summary>
    void Awake()
    {
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Runs from Awake so subclasses can extend it. Without "content" it returns early, leaving the
    /// mask fields null as well, and so does a missing "mask" object.
    /// </summary>
    protected virtual void SuperAwake() 
    {
        mContent = WJUtils.FindGameObjectByName(gameObject, "content");
        if (mContent == null)
        {
            Debug.Log("Need a content in the gameobject!");
            return;
        }
        mContentCanvasGroup = mContent.GetComponent<CanvasGroup>();

        GameObject maskObject = WJUtils.FindGameObjectByName(gameObject, "mask");
        mMask = maskObject != null ? maskObject.GetComponent<Image>() : null;
        if (mMask == null)
        {
            Debug.Log("Need a mask in the gameobject!");
            return;
        }
        mMaskCanvasGroup = mMask.gameObject.GetComponent<CanvasGroup>();
    }
    protected virtual void SuperStart() { }
    protected virtual void OnShowedOver() {}
    protected virtual void OnHidedOver() { }
    protected virtual void OnBeginShow() { }
    protected virtual void OnBeginHide() { }
    public void Show(float delay ,ED_Void onshowed, DialogPopupMode mode = DialogPopupMode.ScaleOutbackWithAlpha)
    {
        // The tween animates nothing and only serves as a timer: after delay seconds its
        // OnComplete runs the immediate Show. Unlike the animations, it is not set to ignore time
        // scale.
        DOTween.To(() => { return 0; }, (v) => { }, 0, delay).OnComplete(() => { Show(onshowed, mode); });
    }
    public void Show(ED_Void onshowed = null, DialogPopupMode mode = DialogPopupMode.ScaleOutbackWithAlpha)
    {
        EventShowDialogCallback popup = null;
        mPopupMode = mode;
        // An unmatched mode leaves popup null, so only OnBeginShow runs and no callback fires.
        switch (mPopupMode)
        {
            case DialogPopupMode.ScaleOutbackWithAlpha:
                popup = Show_ScaleOutbackWithAlpha;
                break;
            case DialogPopupMode.ShowOnlyWithMove:
                popup = Show_OnlyWithMove;
                break;
            case DialogPopupMode.ShowFromRightMoveInto:
                popup = Show_FromRightMoveInto;
                break;
        }
        OnBeginShow();
        if (popup != null)
        {
            popup(() =>
            {
                OnShowedOver();
                if (onshowed != null)
                {
                    onshowed();
                }
            });
        }
    }

	//从右边移动进来
	protected void Show_FromRightMoveInto(ED_Void callback)
	{
		// Starts 1280 units right of the parent origin and slides to x = 0 in 0.35 s.
		// SetUpdate(true) makes the tween ignore Time.timeScale, so it also runs while the game is
		// paused. This mode does not fade the mask.
		gameObject.transform.localPosition = new Vector3(1280, 0, 0);
		Debug.Log("----move pos----");
		// Stops tweens on this transform, such as an unfinished hide, so two moves don't fight.
		DOTween.Kill(gameObject.transform);
		gameObject.transform.DOLocalMoveX(0f, 0.35f).SetEase(Ease.InOutSine).SetUpdate(true).OnComplete(() =>
		{
			if (callback != null)
			{
				callback();
			}
		});
	}

    //只移动进来
    protected void Show_OnlyWithMove(ED_Void callback)
    {
		RectTransform rt = gameObject.GetComponent<RectTransform>();
		// Pushes the top edge 1280 units up, then tweens offsetMax back to zero, sliding the panel
		// down into its stretched rect. SetId(rt) lets the DOTween.Kill(rt) above find this tween,
		// which has no target of its own.
		rt.offsetMin = new Vector2(0, 0);
		rt.offsetMax = new Vector2(0, 1280);
		Debug.Log("----move pos----");
		DOTween.Kill(rt);
		DOTween.To(() => { return rt.offsetMax; }, (x) => { rt.offsetMax = x; }, Vector2.zero, 0.35f).SetEase(Ease.InOutSine).SetUpdate(true).SetId(rt).OnComplete(() =>
		{
            if (callback != null)
            {
                callback();
            }
        });
        FadeinMask(0.35f);
    }

    //大小 + 透明
    protected void Show_ScaleOutbackWithAlpha(ED_Void callback)
    {
        // Scales from 0.85 to 1 with an OutBack overshoot over 0.35 s while content alpha goes
        // from 0 to 1 in 0.3 s. The callback hangs on the longer scale tween, so it fires after
        // the fade.
        gameObject.transform.localScale = Vector3.one * 0.85f;
        DOTween.Kill(gameObject.transform);
        gameObject.transform.DOScale(Vector3.one, 0.35f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });

        if (mContentCanvasGroup != null)
        {
            mContentCanvasGroup.alpha = 0;
            DOTween.Kill(mContentCanvasGroup);
            DOTween.To(() => { return mContentCanvasGroup.alpha; }, (a) => { mContentCanvasGroup.alpha = a; }, 1.0f, 0.3f).SetEase(Ease.Linear).SetUpdate(true).SetId(mContentCanvasGroup);
        }

        FadeinMask(0.3f);
    }

    public void Hide(ED_Void onhide, bool autoDestroy = true)
    {
        EventShowDialogCallback popup = null;
        switch (mPopupMode)
        {
            case DialogPopupMode.ScaleOutbackWithAlpha:
                popup = Hide_ScaleOutbackWithAlpha;
                break;
            case DialogPopupMode.ShowOnlyWithMove:
                popup = Hide_OnlyWithMove;
                break;
            case DialogPopupMode.ShowFromRightMoveInto:
                popup = Hide_FromRightMoveInto;
                break;
        }
        OnBeginHide();
        popup(() =>
        {
            OnHidedOver();
            if (onhide != null)
            {
                onhide();
            }
            // With autoDestroy true, the default, the object is destroyed only after OnHidedOver
            // and onhide have run at the end of the exit tween.
            if (autoDestroy)
            {
                GameObject.Destroy(gameObject);
            }
        });
    }

    protected void Hide_ScaleOutbackWithAlpha(ED_Void callback)
    {
        DOTween.Kill(gameObject.transform);
        // Reverses the entry: shrinks to 0.85 with InBack while content alpha and the mask fall to
        // 0.
        gameObject.transform.DOScale(Vector3.one * 0.85f, 0.35f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
        if (mContentCanvasGroup != null)
        {
            DOTween.Kill(mContentCanvasGroup);
            DOTween.To(() => { return mContentCanvasGroup.alpha; }, (a) => { mContentCanvasGroup.alpha = a; }, 0f, 0.3f).SetEase(Ease.Linear).SetId(mContentCanvasGroup);
        }

		FadeoutMask(0.3f);
    }

    protected void Hide_OnlyWithMove(ED_Void callback)
    {
		Debug.Log("----move pos----");
		DOTween.Kill(gameObject.transform);
		// Exits by tweening local Y up to 1280, while the matching entry animated offsetMax.
		gameObject.transform.DOLocalMoveY(1280f, 0.35f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
		{
            if (callback != null)
            {
                callback();
            }
        });

        FadeoutMask(0.3f);
    }

	protected void Hide_FromRightMoveInto(ED_Void callback)
	{
		DOTween.Kill(gameObject.transform);
		// Leaves to the left at x = -1280, the side opposite the entry, with no mask fade.
		gameObject.transform.DOLocalMoveX(-1280f, 0.35f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
		{
			if (callback != null)
			{
				callback();
			}
		});
	}

		protected void FadeinMask(float duration)
    {
        // Mask tweens use mMask as their id, so this stops an earlier fade in or out. Alpha is
        // reset to 0 first, so the fade always starts clear and ends at mMaskAlpha.
        DOTween.Kill(mMask);
        mMaskCanvasGroup.alpha = 0;
        DOTween.To(() => { return mMaskCanvasGroup.alpha; }, (a) =>
        {
            mMaskCanvasGroup.alpha = a;
        }, mMaskAlpha, duration).SetEase(Ease.InOutSine).SetUpdate(true).SetId(mMask);
    }

    protected void FadeoutMask(float duration)
    {
        DOTween.Kill(mMask);
        // Starts from the current alpha, so a fade-in that was cut short fades out from where it
        // stopped.
        DOTween.To(() => { return mMaskCanvasGroup.alpha; }, (a) =>
        {
            mMaskCanvasGroup.alpha = a;
        }, 0, duration).SetEase(Ease.Linear).SetUpdate(true).SetId(mMask);
    }
}
