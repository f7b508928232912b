/*
 * Plays a looping tutorial demo inside a panel until it is closed. Init finds its child objects by
 * fixed paths under Bg, hides the four value texts and the second finger, and records starting
 * positions. It then grows the panel from zero to full scale and calls StartShow. StartShow moves
 * the fingers and fills the two lines in turn, then starts ShowResult, which slides the four
 * images, plays their Spine clips and the star animation, resets everything and calls StartShow
 * again. OnClickClose shrinks and destroys the panel and hands input back to the game.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanelLevel13 : TutorialPanel
{
    //手指1
    private Transform fingerTransform1;
    /// <summary>
    /// Start positions are captured in Init. ResetToOriginalStatus puts the fingers and images back
    /// to these before each new loop.
    /// </summary>
    private Vector3 fingerPos1;
    //手指2
    private Transform fingerTransform2;
    private Vector3 fingerPos2;
    //season奖杯
    private Animator starAnimator;
    /// <summary>
    /// Bottom and the Bg animator form the result view. ShowResult turns them on and
    /// ResetToOriginalStatus turns them off.
    /// </summary>
    private GameObject bottom;
    private Image line1;
    private Image line2;
    //上左
    private Transform imageTopLeftTransform;
    private Vector3 imageTopLeftPos;
    private Transform imageTopRightTransform;
    private Vector3 imageTopRightPos;
    private Transform imageBottomLeftTransform;
    private Vector3 imageBottomLeftPos;
    private Transform imageBottomRightTransform;
    private Vector3 imageBottomRightPos;
    private GameObject textTopLeft;
    private GameObject textTopRight;
    private GameObject textBottomLeft;
    private GameObject textBottomRight;

    /// <summary>
    /// Scan effects use a different clip per corner (ani1 to ani4), while all four value texts use
    /// ani25. ShowResult clears track 0 before setting each clip on every loop.
    /// </summary>
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationTopLeft;
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationTopRight;
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationBottomLeft;
    private Spine.Unity.SkeletonAnimation scanSkeletonAnimationBottomRight;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationTopLeft;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationTopRight;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationBottomLeft;
    private Spine.Unity.SkeletonAnimation textSkeletonAnimationBottomRight;
    
    
    public override void Init(string level)
    {
        fingerTransform1 = transform.Find("Bg/Finger1");
        fingerTransform2 = transform.Find("Bg/Finger2");
        bottom = transform.Find("Bg/Bottom").gameObject;
        starAnimator = transform.Find("Bg").GetComponent<Animator>();
        // Disabled so the star animation cannot run until ShowResult enables it.
        starAnimator.enabled = false;
        line1 = transform.Find("Bg/Line1").GetComponent<Image>();
        line2 = transform.Find("Bg/Line2").GetComponent<Image>();

        imageTopLeftTransform = transform.Find("Bg/ImageTopLeft");
        imageTopRightTransform = transform.Find("Bg/ImageTopRight");
        imageBottomLeftTransform = transform.Find("Bg/ImageBottomLeft");
        imageBottomRightTransform = transform.Find("Bg/ImageBottomRight");
        textTopLeft = transform.Find("Bg/ImageTopLeft/TextTopLeft").gameObject;
        textTopLeft.SetActive(false);
        textTopRight = transform.Find("Bg/ImageTopRight/TextTopRight").gameObject;
        textTopRight.SetActive(false);
        textBottomLeft = transform.Find("Bg/ImageBottomLeft/TextBottomLeft").gameObject;
        textBottomLeft.SetActive(false);
        textBottomRight = transform.Find("Bg/ImageBottomRight/TextBottomRight").gameObject;
        textBottomRight.SetActive(false);
        
        // The panel starts at zero scale so the tween at the end of Init can grow it in.
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        
        //隐藏手指2
        fingerTransform2.gameObject.SetActive(false);
        // Recorded before any tween moves these objects, so reset can restore the exact layout.
        fingerPos1 = fingerTransform1.localPosition;
        fingerPos2 = fingerTransform2.localPosition;
        imageTopLeftPos = imageTopLeftTransform.localPosition;
        imageTopRightPos = imageTopRightTransform.localPosition;
        imageBottomLeftPos = imageBottomLeftTransform.localPosition;
        imageBottomRightPos = imageBottomRightTransform.localPosition;

        scanSkeletonAnimationTopLeft = transform.Find("Bg/ImageTopLeft/saomiao_level25").GetComponent<Spine.Unity.SkeletonAnimation>();
        scanSkeletonAnimationTopRight = transform.Find("Bg/ImageTopRight/saomiao_level25").GetComponent<Spine.Unity.SkeletonAnimation>();
        scanSkeletonAnimationBottomLeft = transform.Find("Bg/ImageBottomLeft/saomiao_level25").GetComponent<Spine.Unity.SkeletonAnimation>();
        scanSkeletonAnimationBottomRight = transform.Find("Bg/ImageBottomRight/saomiao_level25").GetComponent<Spine.Unity.SkeletonAnimation>();
        
        textSkeletonAnimationTopLeft = transform.Find("Bg/ImageTopLeft/TextTopLeft/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationTopRight = transform.Find("Bg/ImageTopRight/TextTopRight/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationBottomLeft = transform.Find("Bg/ImageBottomLeft/TextBottomLeft/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationBottomRight = transform.Find("Bg/ImageBottomRight/TextBottomRight/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        // The panel grows over 0.3s after a 0.7s delay, so StartShow first runs about 1s after
        // Init.
        DOTween.To(() => transform.localScale, value => transform.localScale = value, Vector3.one, 0.3f).SetDelay(0.7f).OnComplete(StartShow);
    }
    
    /// <summary>
    /// Runs once both lines are filled. It waits 0.2s, runs four 0.1s image slides, waits 0.7s,
    /// plays the end sound, waits 0.2s and shows the stars. After 2s more it resets and restarts,
    /// for about 3.1s in all.
    /// </summary>
    private IEnumerator ShowResult()
    {
        yield return new WaitForSeconds(0.2f);
        //隐藏手指和连线
        line1.gameObject.SetActive(false);
        line2.gameObject.SetActive(false);
        fingerTransform2.gameObject.SetActive(false);
        // All four slides start in the same frame and last 0.1s, so the texts and clips appear
        // together.
        DOTween.To(() => imageTopLeftTransform.localPosition, value => imageTopLeftTransform.localPosition = value, new Vector3(-2f, -40.6f, 0),0.1f).OnComplete(() =>
        {
              textTopLeft.SetActive(true);
              scanSkeletonAnimationTopLeft.state.ClearTracks();
              scanSkeletonAnimationTopLeft.state.SetAnimation(0, "ani1", false);
              textSkeletonAnimationTopLeft.state.ClearTracks();
              textSkeletonAnimationTopLeft.state.SetAnimation(0, "ani25", false);
        });
        DOTween.To(() => imageTopRightTransform.localPosition, value => imageTopRightTransform.localPosition = value, new Vector3(2f, -40.6f, 0),0.1f).OnComplete(() =>
        {
              textTopRight.SetActive(true);
              scanSkeletonAnimationTopRight.state.ClearTracks();
              scanSkeletonAnimationTopRight.state.SetAnimation(0, "ani2", false);
              textSkeletonAnimationTopRight.state.ClearTracks();
              textSkeletonAnimationTopRight.state.SetAnimation(0, "ani25", false);
        });
        DOTween.To(() => imageBottomLeftTransform.localPosition, value => imageBottomLeftTransform.localPosition = value, new Vector3(-2f, -44.6f, 0),0.1f).OnComplete(() =>
        {
              textBottomLeft.SetActive(true);
              scanSkeletonAnimationBottomLeft.state.ClearTracks();
              scanSkeletonAnimationBottomLeft.state.SetAnimation(0, "ani3", false);
              textSkeletonAnimationBottomLeft.state.ClearTracks();
              textSkeletonAnimationBottomLeft.state.SetAnimation(0, "ani25", false);
        });
        DOTween.To(() => imageBottomRightTransform.localPosition, value => imageBottomRightTransform.localPosition = value, new Vector3(2f, -44.6f, 0),0.1f).OnComplete(() =>
        {
              // Only the bottom-right slide plays the scan sound, so it sounds once for all four
              // images.
              Common.PlaySoundEffect("SFX:scan");
              textBottomRight.SetActive(true);
              scanSkeletonAnimationBottomRight.state.ClearTracks();
              scanSkeletonAnimationBottomRight.state.SetAnimation(0, "ani4", false);
              textSkeletonAnimationBottomRight.state.ClearTracks();
              textSkeletonAnimationBottomRight.state.SetAnimation(0, "ani25", false);
        });
        yield return new WaitForSeconds(0.7f);
        
        Common.PlaySoundEffect("SFX:scanEnd");
        yield return new WaitForSeconds(0.2f);
        bottom.SetActive(true);
        starAnimator.enabled = true;
        // Plays from normalized time 0 on layer 0, so the stars restart from the beginning on
        // every loop.
        starAnimator.Play("tutorialStars",0,0);
        yield return new WaitForSeconds(2f);
        // Without this reset, the fingers would tween from their end points and the lines would
        // already be full.
        ResetToOriginalStatus();
        StartShow();
    }

    private void StartShow()
    {
        //播放直线动画
        line1.gameObject.SetActive(true);
        line2.gameObject.SetActive(true);
        fingerTransform1.gameObject.SetActive(true);
        DOTween.To(() => fingerTransform1.localPosition, value => fingerTransform1.localPosition = value,
            new Vector3(-9.1f, -191f, 0), 1.95f).OnComplete(() =>
        {
            //移动到第二个位置
            fingerTransform1.gameObject.SetActive(false);
            fingerTransform2.gameObject.SetActive(true);
            DOTween.To(() => fingerTransform2.localPosition, value => fingerTransform2.localPosition = value,
                new Vector3(145f, -30.7f, 0), 1.95f);
        });
        DOTween.To(() => line1.fillAmount, value => line1.fillAmount = value,1,2f).OnComplete(() =>
            {
                DOTween.To(() => line2.fillAmount, value => line2.fillAmount = value,1,2f).OnComplete(() =>
                {
                    StartCoroutine(ShowResult());
                });
            }
        );
    }
    
    /// <summary>
    /// Undoes what StartShow and ShowResult changed: fills go back to 0, fingers, lines, texts,
    /// stars and bottom are hidden, and the images return to their recorded positions.
    /// </summary>
    private void ResetToOriginalStatus()
    {
        //显示手指
        fingerTransform1.localPosition = fingerPos1;
        fingerTransform2.localPosition = fingerPos2;
        line1.fillAmount = 0;
        line1.gameObject.SetActive(false);
        line2.fillAmount = 0;
        line2.gameObject.SetActive(false);
        fingerTransform1.gameObject.SetActive(false);
        fingerTransform2.gameObject.SetActive(false);
        textTopLeft.SetActive(false);
        textTopRight.SetActive(false);
        textBottomLeft.SetActive(false);
        textBottomRight.SetActive(false);
        starAnimator.StopPlayback();
        starAnimator.enabled = false;
        bottom.SetActive(false);
        imageTopLeftTransform.localPosition = imageTopLeftPos;
        imageTopRightTransform.localPosition = imageTopRightPos;
        imageBottomLeftTransform.localPosition = imageBottomLeftPos;
        imageBottomRightTransform.localPosition = imageBottomRightPos;
    }
    
    /// <summary>
    /// Shrinks the panel over 0.3s and destroys it at the end. The UI unlock and click enable run
    /// at once rather than after the tween, and each is skipped if the manager, main UI or
    /// controller is missing.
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
