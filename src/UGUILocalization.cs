/*
 * Replaces a Text's string or an Image's sprite with the StringsTemplate entry for key. It
 * localizes in Start and on each later OnEnable; ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UGUILocalization : MonoBehaviour
{
    public string key;
    bool mStarted = false;
    /// <summary>
    /// Write-only: a non-empty value becomes the text of any Text here and the sprite path under
    /// UI/Texture for any Image.
    /// </summary>
    public string value
    {
        set
        {
            if(!string.IsNullOrEmpty(value))
            {
                Text label = GetComponent<Text>();
                if (label != null)
                {
                    label.text = value;
                }
                Image image = GetComponent<Image>();
                if (image != null)
                {
                    image.sprite = Resources.Load<Sprite>("UI/Texture/" + value);
                }
            }
        }
    }
    void OnEnable()
    {
        // OnEnable fires before Start, so mStarted holds off the first call until Start does it.
        if (mStarted) OnLocalize();
    }
    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    void OnLocalize()
    {
        if (!string.IsNullOrEmpty(key))
        {
            var template = StringsTemplate.Tem(key);
            if (template != null)
            {
                value = template.text;
            }
            else
            {
                // A missing key is only logged, and the component keeps its current content.
                Debug.LogError("====> " + key + " <==== does not exist.");
            }
        }
    }
}
