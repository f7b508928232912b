/*
 * Forwards a call to the main gameplay UI's break-heart animation, and does nothing when the game
 * manager or that UI is missing.
 */
using UnityEngine;

public class BreakHeartAnimationEvent : MonoBehaviour
{
    public void SetBreakHeartSkeletonAnimation()
    {
        if (GameManager.Instance != null)
        {
            GamePlayMainUI mainUI = GameManager.Instance.GetGamePlayMainUI();
            if(mainUI!=null)
                mainUI.SetBreakHeartSkeletonAnimation();
        }
    }
}
