using UnityEngine;

/// <summary>
/// The level select screen at Canvas/LevelPanel; StoryLevelPanel is its story counterpart.
/// </summary>
public class LevelPanel : MonoBehaviour
{
    private bool _isLock = false;

    /// <summary>
    /// Re-reads the progress shown; with resetPos the list also moves back to the current level.
    /// </summary>
    public void RefreshPanel(bool resetPos = true)
    {
    }

    public void SetLockUI(bool isLock)
    {
        _isLock = isLock;
    }

    /// <summary>
    /// Plays the unlock of the chapter that the last pass opened.
    /// </summary>
    public void ShowUnlockNewChapter()
    {
    }
}
