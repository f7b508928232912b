/*
 * Public parameterless handlers for the result screen's bottom bar. Some restart named states on
 * this object's Animator and play a button sound. Others forward to the main gameplay UI through
 * the game manager and are skipped silently when the manager or the UI is null. The Animator is
 * cached in Awake, so the Play handlers rely on Awake having run first.
 */
using DG.Tweening;
using UnityEngine;

public class GamePlayMainUIBottomAnimEvents : MonoBehaviour
{
    Animator _animator;
    // Use this for initialization
    void Awake () {
        _animator = gameObject.GetComponent<Animator>();
    }

    #region BottomBar动画完成事件
    public void ShowBackButton()
    {

    }

    public void PlayResultBottomBarCrownAdsIdle()
    {
        // Layer 0 and normalized time 0 restart the state from its first frame, even if it is
        // already playing.
        _animator.Play("ResultBottomBarCrownAdsIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");
    }

    public void PlayResultBottomBarCrownFreeIdle()
    {
        _animator.Play("ResultBottomBarCrownFreeIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");
    }

    public void PlayResultBottomBarPerfectIdle()
    {
        _animator.Play("ResultBottomBarPerfectIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");
    }

    public void PlayResultBottomCrownAdsIdle()
    {
        _animator.Play("ResultBottomCrownAdsIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");

    }

    public void PlayResultBottomCrownFreeIdle()
    {
        _animator.Play("ResultBottomCrownFreeIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");

    }

    public void PlayResultBottomPerfectIdle()
    {
        _animator.Play("ResultBottomPerfectIdle", 0, 0);
        Common.PlaySoundEffect("SFX:finishButton");

    }

    /// <summary>
    /// Reaches the same gift hint button move as the top-left handler of the same name.
    /// </summary>
    public void MoveGiftButton()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.MoveGiftHintButton();
        }
    }

    public void PlayOpenGiftIdle()
    {
        // Unlike the other Play handlers, this one plays no sound.
        _animator.Play("OpenGiftIdle", 0, 0);
    }

    public void UnlockUI()
    {
        if (GameManager.Instance != null)
        {
         
        }
    }

    public void ShowChapterProgress()
    {

    }

    public void ShowConfettiGift()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.ShowConfettiGift();
        }
    }
    #endregion
}
