/*
 * Public parameterless handlers for the top-left result area. They play a star sound, hand star,
 * back-button and gift-button steps to the main gameplay UI, start star particles found by child
 * path, and schedule moving the pieces off screen. Forwarding calls go through the game manager
 * singleton and do nothing when it or the UI is null. Moving pieces involves both the main UI and
 * the slicer controller, after a half-second delay.
 */
using UnityEngine;

using DG.Tweening;

public class GamePlayMainUITopLeftAnimEvents : MonoBehaviour {

    Animator _animator;
    // Use this for initialization
    void Awake () {
        _animator = gameObject.GetComponent<Animator>();
    }

    #region TopLeft动画完成事件
    public void PlaySound()
    {
        Common.PlaySoundEffect("SFX:starIn");
    }

    public void ShowBackButton()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.ShowBackButton();
        }
    }

    public void ShowChapterProgress()
    {

    }

    public void MoveGiftButton()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.MoveGiftHintButton();
        }
    }

    public void PlayStarTopIdle1()
    {

    }

    public void PlayStarBottomAnim1()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.PlayStarBottomAnim(1);
        }

    }

    public void PlayStarTopIdle2()
    {

    }

    public void PlayStarBottomAnim2()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.PlayStarBottomAnim(2);
        }
    }

    public void PlayStarTopIdle3()
    {

    }

    public void PlayStarBottomAnim3()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.PlayStarBottomAnim(3);
        }
    }

    public void PlayStarTopIdle4()
    {

    }

    public void PlayStarBottomAnim4()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if (mainUI != null)
                mainUI.PlayStarBottomAnim(4);
        }
    }



    

	public void MovePiecesOutOfScreen(){
		Debug.Log("触发挑战过关MoveBannerAndPieces");
		// Invokes by string name after 0.5 seconds, so the string must match the private method
		// below.
		Invoke("MoveBannerAndPieces",0.5f);
	}
	private void MoveBannerAndPieces(){
		Debug.Log("执行挑战过关MoveBannerAndPieces");
		// Drops any later pending invokes of this method: triggers at 0 and 0.2 seconds run once
		// at 0.5, and the one due at 0.7 is cancelled.
		CancelInvoke("MoveBannerAndPieces");

		if(GameManager.Instance != null){
			GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
			if(mainUI != null){
				// The main UI moves its banner and pieces first, then the controller moves its own
				// pieces, and each is skipped if absent.
				mainUI.MovePiecesOutOfScreen(true);
			}
			Slicer2DController gameController = GameManager.Instance.GetGameController();
			if(gameController != null){
				gameController.MovePiecesOutOfScreen();
			}
		}
	}

	public void OnChallengeBannerPassMoveComplete(){
		
	}
    public void PlayStarParticle1()
    {
        // The path is relative to this object; the star object is activated before Play so the
        // particle system can emit.
        Transform starTrn = transform.Find("StarRoot/greyStar1/star");
        ParticleSystem ps = starTrn.GetComponent<ParticleSystem>();
        ps.gameObject.SetActive(true);
        ps.Play();
    }

    public void PlayStarParticle2()
    {
        Transform starTrn = transform.Find("StarRoot/greyStar2/star");
        ParticleSystem ps = starTrn.GetComponent<ParticleSystem>();
        ps.gameObject.SetActive(true);
        ps.Play();
    }

    public void PlayStarParticle3()
    {
        Transform starTrn = transform.Find("StarRoot/greyStar3/star");
        ParticleSystem ps = starTrn.GetComponent<ParticleSystem>();
        ps.gameObject.SetActive(true);
        ps.Play();
    }
    #endregion

}
