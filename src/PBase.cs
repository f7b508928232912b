/*
 * Base for scene panels. Unity's Awake, Start and OnDestroy forward to virtual SuperAwake,
 * SuperStart and SuperDestroy, which subclasses override. It builds a full-screen touch-blocking
 * panel, hides it once loading ends, then calls OnFinishLoading. It also forwards Escape as a
 * back-button action and wraps ad and multi-touch toggles.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base丸パネルクラス
/// </summary>
public class PBase : MonoBehaviour 
{
	/// <summary>
	/// クリック禁止用フィルター
	/// </summary>
    protected UIPanel mEventMask;
    protected Common.AdsPosition mAdPos = Common.AdsPosition.Bottom;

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
        SuperDestroy();
    }

    //オーバーライド
    protected virtual void SuperAwake()
    {
        
    }

    protected virtual void SuperStart()
    {
       
    }

    protected virtual void OnFinishLoading()
    { }

    /// <summary>
	/// シーン破棄時処理.
	/// </summary>
	protected virtual void SuperDestroy()
    {
        // This kills every active tween in the game without completing it, not only this panel's,
        // and stops all sound effects.
        DOTween.KillAll(false);
        WJSound2D.StopAllEffect();
    }

	/// <summary>
	/// フィルター系統の初期化
	/// </summary>
    protected void AutoInitEventMask()
    {
        // Destroying the previous mask first leaves only one after repeated calls.
        if (mEventMask != null)
        {
            Destroy(mEventMask.gameObject);
        }
        
        mEventMask = NGUITools.AddChild<UIPanel>(GameObject.Find("UI Root"));
        mEventMask.name = "Event Mask";
        // Depth 999 draws it above other panels, and the 9999-unit collider catches touches across
        // the whole screen.
        mEventMask.depth = 999;
        mEventMask.gameObject.SetActive(true);
        
        UIWidget widget = NGUITools.AddChild<UIWidget>(mEventMask.gameObject);
        widget.gameObject.AddComponent<BoxCollider>().size = new Vector3(9999.0f, 9999.0f);
    }

    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!LoadingScene.IsLoading)
            {
                // Escape is ignored while a scene is loading.
                WJUtils.CallAction_Void((int)WJUtils.MessageFromAndroid.BackButtonClicked, "");
            }
        }
    }

    protected void OnBannerShow()
    {
        
    }

    protected void OnIsLoadingCheck()
    {
		if (LoadingScene.IsLoading == false) 
		{
			if (mEventMask)
			{
				mEventMask.gameObject.SetActive(false);
			}
            
			// Cancelling the invoke by name stops a repeated schedule of this check once loading
			// ends, so OnFinishLoading fires once per schedule.
			CancelInvoke("OnIsLoadingCheck");
			OnFinishLoading();
		}
    }

	/// <summary>
	/// 画面のタッチ操作をさせるか
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	protected void SetSceneTouchEnable(bool enable)
	{
        // This requires AutoInitEventMask to have run first; true hides the mask so touches reach
        // the scene.
        mEventMask.gameObject.SetActive(!enable);
	}

    protected void ShowAds()
    {
        // The position defaults to Bottom unless a subclass changes mAdPos.
        Common.ShowAds(mAdPos);
    }

    protected void HideAds()
    {
        WJUtils.HideAds();
    }

    protected void OpenTheMultiTouch()
    {
        var uiCameras = GameObject.FindObjectsOfType<UICamera>();
        for (int i = 0; i < uiCameras.Length; ++i)
        {
            uiCameras[i].allowMultiTouch = true;
        }
    }

    protected void CloseTheMultiTouch()
    {
		var uiCameras = GameObject.FindObjectsOfType<UICamera>();
		for (int i = 0; i < uiCameras.Length; ++i)
		{
			uiCameras[i].allowMultiTouch = false;
		}
    }
}
