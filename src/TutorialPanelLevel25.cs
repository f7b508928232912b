/*
 * Plays a looping two-image tutorial demo inside a panel until it is closed. Init finds children
 * under Bg by path, hides the texts and the finger skeleton, and records the image positions. It
 * then grows the panel over 0.5s after a 1s delay and calls StartShow. StartShow runs three finger
 * clips chained by the completion handler, which then starts ShowResult; ShowResult slides both
 * images, plays their clips, the sounds and the stars, then resets and calls StartShow again.
 * OnClickClose shrinks and destroys the panel and hands input back to the game.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanelLevel25 : TutorialPanel
{
    //大图片
    private Transform imageLeftTransform;
    private Vector3 imageLeftPos;
    private Transform imageRightTransform;
    private Vector3 imageRightPos;
    private GameObject textLeft;
    private GameObject textRight;
    
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationLeft;
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationRight;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationLeft;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationRight;
    
        
    //season奖杯
    private Animator starAnimator;
    private GameObject bottom;
    private GameObject perfectGo;
    private GameObject fingerSkeleton;
    private Spine.Unity.SkeletonAnimation fingerSkeletonAnimation;
    private Animator fingerAnimator;
    public override void Init(string level)
    {
        imageLeftTransform = transform.Find("Bg/ImageLeft");
        imageRightTransform = transform.Find("Bg/ImageRight");
        textLeft = transform.Find("Bg/ImageLeft/TextLeft").gameObject;
        textLeft.SetActive(false);
        textRight = transform.Find("Bg/ImageRight/TextRight").gameObject;
        textRight.SetActive(false);
        bottom = transform.Find("Bg/Bottom").gameObject;
        starAnimator = transform.Find("Bg").GetComponent<Animator>();
        starAnimator.enabled = false;
        perfectGo = transform.Find("Bg/Perfect").gameObject;
        //显示手指动画
        fingerSkeleton = transform.Find("Bg/FingerSkeleton").gameObject;
        fingerSkeletonAnimation = fingerSkeleton.GetComponent<Spine.Unity.SkeletonAnimation>();
        fingerSkeleton.SetActive(false);
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        imageLeftPos = imageLeftTransform.localPosition;
        imageRightPos = imageRightTransform.localPosition;
        scanSkeletonAnimationLeft = transform.Find("Bg/ImageLeft/saomiao_level4").GetComponent<Spine.Unity.SkeletonAnimation>();
        scanSkeletonAnimationRight = transform.Find("Bg/ImageRight/saomiao_level4").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationLeft = transform.Find("Bg/ImageLeft/TextLeft/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationRight = transform.Find("Bg/ImageRight/TextRight/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        
        DOTween.To(() => transform.localScale, value => transform.localScale = value, Vector3.one, 0.5f).SetDelay(1f).OnComplete(StartShow);
    }
    
    /// <summary>
    /// If the skeleton has no animation state, no clip plays and no handler is attached, so
    /// ShowResult never runs.
    /// </summary>
    private void StartShow()
    {
        //显示手指
        fingerSkeleton.SetActive(true);
        var state = fingerSkeletonAnimation.AnimationState;
        if (state != null)
        {
            //播放动画
            state.ClearTracks();
            state.SetAnimation(0, "animation0", false);
            // The handler is subscribed once per loop and removes itself after animation2, so
            // later loops never stack a second handler.
            state.Complete += OnAnimComplete;
        }
    }

    /// <summary>
    /// Chains animation0 to animation1 to animation2 by comparing each completed entry's string
    /// form with the clip names; any other entry is ignored. After animation2 the finger is hidden
    /// and the result sequence starts.
    /// </summary>
    private void OnAnimComplete(Spine.TrackEntry entry)
    {
        var state = fingerSkeletonAnimation.AnimationState;
        if (state != null)
        {
            if (entry.ToString() == "animation0")
            {
                Debug.LogWarning("0播放完成");
                state.ClearTracks();
                state.SetAnimation(0, "animation1", false);
            }
            else if (entry.ToString() == "animation1")
            {
                Debug.LogWarning("1播放完成");
                state.ClearTracks();
                state.SetAnimation(0, "animation2", false);
            }
            else if (entry.ToString() == "animation2")
            {
                Debug.LogWarning("2播放完成");
                state.Complete -= OnAnimComplete;
                fingerSkeleton.SetActive(false);
                StartCoroutine(ShowResult());
            }
        }
    }

    private IEnumerator ShowResult()
    {
        yield return new WaitForSeconds(0.2f);
        
        // Both slides start together and last 0.1s. Only the right one plays the scan sound, so it
        // sounds once.
        DOTween.To(() => imageLeftTransform.localPosition, value => imageLeftTransform.localPosition = value, new Vector3(-3f, -42.6f, 0),0.1f).OnComplete(() =>
        {
            textLeft.SetActive(true);
            textSkeletonAnimationLeft.state.ClearTracks();
            textSkeletonAnimationLeft.state.SetAnimation(0, "ani50", false);
            scanSkeletonAnimationLeft.state.ClearTracks();
            scanSkeletonAnimationLeft.state.SetAnimation(0, "ani1", false);
        });
        DOTween.To(() => imageRightTransform.localPosition, value => imageRightTransform.localPosition = value, new Vector3(3f, -42.6f, 0),0.1f).OnComplete(() =>
        {
            textRight.SetActive(true);
            Common.PlaySoundEffect("SFX:scan");
            textSkeletonAnimationRight.state.ClearTracks();
            textSkeletonAnimationRight.state.SetAnimation(0, "ani50", false);
            scanSkeletonAnimationRight.state.ClearTracks();
            scanSkeletonAnimationRight.state.SetAnimation(0, "ani2", false);
        });
        yield return new WaitForSeconds(0.7f);
        Common.PlaySoundEffect("SFX:scanEnd");
        yield return new WaitForSeconds(0.2f);
        bottom.SetActive(true);
        starAnimator.enabled = true;
        // Restarts the star state from normalized time 0 on layer 0 on each loop.
        starAnimator.Play("tutorialStars",0,0);
        yield return new WaitForSeconds(2f);
        // Reached 0.2+0.7+0.2+2 = 3.1s after the finger clips end. Reset hides the texts, stars,
        // bottom and Perfect object and moves the images back before the finger shows again.
        ResetToOriginalStatus();
        StartShow();
    }

    private void ResetToOriginalStatus()
    {
        textLeft.SetActive(false);
        textRight.SetActive(false);
        starAnimator.StopPlayback();
        starAnimator.enabled = false;
        bottom.SetActive(false);
        perfectGo.SetActive(false);
        imageLeftTransform.localPosition = imageLeftPos;
        imageRightTransform.localPosition = imageRightPos;
    }

    /// <summary>
    /// Shrinks over 0.3s, then destroys the panel. Unlocking the main UI and re-enabling controller
    /// clicks happen at once, and each is skipped if its object is missing.
    /// </summary>
    public void OnClickClose()
    {
        DOTween.To(() => transform.localScale, value => transform.localScale = value, Vector3.zero, 0.3f)
            .OnComplete(() =>
            {
                Destroy(gameObject);
            }).SetEase(Ease.OutCubic);
        if (GameManager.Instance!=null)
        {
            var mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI!=null) mainUI.SetLockUI(false);
            var controller = GameManager.Instance.GetGameController();
            if (controller) controller.SetEnableClick(true);
        }
    }
}
