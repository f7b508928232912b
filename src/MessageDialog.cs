/*
 * Builds the dialog from its prefab under the scene object named Canvas, writes the message into
 * its label and shows it; OK plays the button sound and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog with one message, closed by its OK button.
/// </summary>
public class MessageDialog : DialogBase
{
    public Text lblMsg;

    public static void ShowDialog(string msg)
    {
        var obj = Common.InstantiatePrefab("UI/Prefab/MessageDialog", GameObject.Find("Canvas"));
        var dialog = obj.GetComponent<MessageDialog>();
        dialog.Init(msg);
        dialog.Show(null);
    }

    protected void Init(string msg)
    {
        // A prefab without a label still shows, only with no text.
        if (lblMsg != null)
        {
            lblMsg.text = msg;
        }
    }

    public void OnClickOk()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null);
    }
}
