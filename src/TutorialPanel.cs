/*
 * Defines a tutorial panel base whose Init does nothing, and a level-1 panel that loops a
 * demonstration. Init looks up children by fixed paths, records start positions and pops the panel
 * in after 0.7 seconds. StartShow animates a finger and a filling line, and ShowResult slides the
 * two images and plays Spine scan and text animations, sound and the star animator.
 * ResetToOriginalStatus then restores the start state before StartShow runs again, and the loop
 * continues until OnClickClose shrinks and destroys the panel and re-enables game input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
    public virtual void Init(string level)
    {

    }
}

public class TutorialPanelLevel1 : TutorialPanel
{
    Transform fingerTransform;
    /// <summary>
    /// Start positions saved in Init so ResetToOriginalStatus can put the finger and images back on
    /// each loop.
    /// </summary>
    Vector3 fingerPos;

    Animator starAnimator;

    GameObject bottom;

    UnityEngine.UI.Image line;

    Transform imageLeftTransform;
    Vector3 imageLeftPos;
    Transform imageRightTransform;
    Vector3 imageRightPos;

    GameObject textLeft;
    GameObject textRight;

    Spine.Unity.SkeletonAnimation scanSkeletonAnimationLeft;
    Spine.Unity.SkeletonAnimation scanSkeletonAnimationRight;

    Spine.Unity.SkeletonAnimation textSkeletonAnimationLeft;
    Spine.Unity.SkeletonAnimation textSkeletonAnimationRight;

    public override void Init(string level)
    {
        // Starts at scale zero so the delayed tween below can pop it to full size.
        transform.localScale = Vector3.zero;
        fingerTransform = transform.Find("Bg/Finger");

        bottom = transform.Find("Bg/Bottom").gameObject;

        starAnimator = transform.Find("Bg").GetComponent<Animator> ();
        starAnimator.enabled = false;

        line = transform.Find("Bg/Line").GetComponent<UnityEngine.UI.Image>();
        imageLeftTransform = transform.Find("Bg/ImageLeft");
        imageRightTransform = transform.Find("Bg/ImageRight");

        textLeft = transform.Find("Bg/ImageLeft/TextLeft").gameObject;
        textLeft.SetActive(false);
        textRight = transform.Find("Bg/ImageRight/TextRight").gameObject;
        textRight.SetActive(false);

        // Activated before the positions are read, and before the tween and coroutine work that
        // needs an active object.
        gameObject.SetActive(true);

        fingerPos = fingerTransform.localPosition;

        imageLeftPos = imageLeftTransform.localPosition;
        imageRightPos = imageRightTransform.localPosition;

        scanSkeletonAnimationLeft = transform.Find ("Bg/ImageLeft/saomiao_level1").GetComponent<Spine.Unity.SkeletonAnimation>();
        scanSkeletonAnimationRight = transform.Find ("Bg/ImageRight/saomiao_level1").GetComponent<Spine.Unity.SkeletonAnimation>();

        textSkeletonAnimationLeft = transform.Find ("Bg/ImageLeft/TextLeft/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();
        textSkeletonAnimationRight = transform.Find ("Bg/ImageRight/TextRight/shuzhi").GetComponent<Spine.Unity.SkeletonAnimation>();

        DG.Tweening.DOTween.To (
            delegate {
                return transform.localScale;
            },
            delegate (Vector3 value) {
                transform.localScale = value;
            },Vector3.one, 0.3F).SetDelay (0.7f).OnComplete (StartShow);
    }

    void StartShow()
    {
        line.gameObject.SetActive (true);
        fingerTransform.gameObject.SetActive (true);

        // Moves the finger to a fixed local point over 2 seconds, alongside the line fill below.
        DG.Tweening.DOTween.To (
            delegate {
                return fingerTransform.localPosition;
            },
            delegate (Vector3 value) {
                fingerTransform.localPosition = value;
            },new Vector3(-9.1f, -191f, 0), 2f);

        DG.Tweening.DOTween.To (
            delegate {
                return line.fillAmount;
            },
            delegate (float value) {
                line.fillAmount = value;
            }, 1f, 2f).OnComplete (() => {
                StartCoroutine( ShowResult());
            });
    }

    IEnumerator ShowResult()
    {
        // Short pause so the finished line stays visible before it is hidden.
        yield return new WaitForSeconds (0.2f);

        line.gameObject.SetActive (false);
        fingerTransform.gameObject.SetActive (false);

        DG.Tweening.DOTween.To (
            delegate {
                return imageLeftTransform.localPosition;
            },
            delegate (Vector3 value) {
                imageLeftTransform.localPosition = value;
            },new Vector3(-2f, -42.6f, 0), 0.1f).OnComplete (() => {
                textLeft.SetActive(true);

                textSkeletonAnimationLeft.state.ClearTracks ();
                textSkeletonAnimationLeft.state.SetAnimation (0, "ani50", false);

                scanSkeletonAnimationLeft.state.ClearTracks ();
                scanSkeletonAnimationLeft.state.SetAnimation (0, "ani1", false);
            });

        DG.Tweening.DOTween.To (
            delegate {
                return imageRightTransform.localPosition;
            },
            delegate (Vector3 value) {
                imageRightTransform.localPosition = value;
            },new Vector3(2f, -42.6f, 0), 0.1f).OnComplete (() => {
                // Only the right side plays the scan sound, so it is heard once for the pair.
                Common.PlaySoundEffect("SFX:scan");

                textRight.SetActive(true);

                textSkeletonAnimationRight.state.ClearTracks ();
                textSkeletonAnimationRight.state.SetAnimation (0, "ani50", false);

                scanSkeletonAnimationRight.state.ClearTracks ();
                scanSkeletonAnimationRight.state.SetAnimation (0, "ani2", false);
            });

        // Gives the scan animations time to play before the end sound and the result.
        yield return new WaitForSeconds (0.7f);

        Common.PlaySoundEffect("SFX:scanEnd");
        yield return new WaitForSeconds (0.2f);

        bottom.SetActive (true);

        starAnimator.enabled = true;
        // Restarts the star animation from normal time 0 on layer 0.
        starAnimator.Play ("tutorialStars", 0, 0f);

        yield return new WaitForSeconds (2f);
        // Resets the state and calls StartShow again, which makes the demonstration repeat until
        // the panel is closed.
        ResetToOriginalStatus ();
        StartShow ();
    }

    void ResetToOriginalStatus()
    {
        fingerTransform.localPosition = fingerPos;
        line.fillAmount = 0;
        line.gameObject.SetActive (false);
        fingerTransform.gameObject.SetActive (false);

        textLeft.SetActive(false);
        textRight.SetActive(false);

        // The animator is also disabled, so the stars freeze until ShowResult enables and replays
        // them.
        starAnimator.StopPlayback ();
        starAnimator.enabled = false;
        bottom.SetActive (false);

        imageLeftTransform.localPosition = imageLeftPos;
        imageRightTransform.localPosition = imageRightPos;
    }

    public void OnClickClose()
    {
        DG.Tweening.DOTween.To (
            delegate {
                return transform.localScale;
            },
            delegate (Vector3 value) {
                transform.localScale = value;
            },Vector3.zero, 0.3F).OnComplete (() => {
                // Destroyed only after the 0.3-second shrink with OutCubic easing finishes.
                Destroy (gameObject);
            }).SetEase (DG.Tweening.Ease.OutCubic);

        // Input is unlocked at once, without waiting for the shrink; both the UI and the
        // controller are checked because either lookup can return null.
        if (GameManager.Instance != null) {
            GamePlayMainUI gameUI = GameManager.Instance.GetGamePlayMainUI ();
            if (gameUI != null) {
                gameUI.SetLockUI (false);
            }

            Slicer2DController gameController = GameManager.Instance.GetGameController ();
            if (gameController) {
                gameController.SetEnableClick (true);
            }
        }
    }
}
