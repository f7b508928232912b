// Stand-in for the maker's SDK WJSound2D: 2D sound with no sound device. The mute flags live in
// the PlayerPrefs keys the game reads back (1 is muted); a play call that is not muted is logged
// with the clip's name.
using UnityEngine;

public static class WJSound2D
{
    private const string MuteBackgroundKey = "isSound2DMuteBackground";
    private const string MuteSoundEffectKey = "isSound2DMuteSoundEffect";

    /// <summary>The background clip last asked for, or null.</summary>
    public static string CurrentBackground { get; private set; }

    public static bool MuteBackground
    {
        get { return PlayerPrefs.GetInt(MuteBackgroundKey, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(MuteBackgroundKey, value ? 1 : 0);
            Debug.Log("WJSound2D.MuteBackground = " + value);
            // Unmuting resumes the background music that was asked for.
            if (!value && CurrentBackground != null)
            {
                Debug.Log("WJSound2D play background " + CurrentBackground);
            }
        }
    }

    public static bool MuteSoundEffect
    {
        get { return PlayerPrefs.GetInt(MuteSoundEffectKey, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(MuteSoundEffectKey, value ? 1 : 0);
            Debug.Log("WJSound2D.MuteSoundEffect = " + value);
        }
    }

    /// <summary>Plays a sound effect once, unless sound effects are muted.</summary>
    public static void PlaySoundEffect(string clip)
    {
        if (!MuteSoundEffect)
        {
            Debug.Log("WJSound2D play effect " + clip);
        }
    }

    /// <summary>Loops a background clip in place of the last one; silent while muted.</summary>
    public static void PlayBackground(string clip)
    {
        CurrentBackground = clip;
        if (!MuteBackground)
        {
            Debug.Log("WJSound2D play background " + clip);
        }
    }

    public static void StopAllEffect()
    {
        Debug.Log("WJSound2D.StopAllEffect");
    }
}
