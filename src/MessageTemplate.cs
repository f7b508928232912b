/*
 * Keeps a fixed table of notification texts in a shared static dictionary that is built the first
 * time Dic or Tem runs, and looks an entry up by a key joined from parts.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Texts of the local notifications, keyed "notify:..." and filled on first access.
/// </summary>
public class MessageTemplate
{
    protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string, MessageTemplate>();
    protected static bool msIsInit = false;

    public string key;
    public string Text;

    public static Dictionary<string, MessageTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is set before filling, so the three entries are added only once; adding the
            // same key a second time would throw.
            msIsInit = true;
            MessageTemplate tempData;

            tempData = new MessageTemplate();
            tempData.key = "notify:nextday";
            tempData.Text = "Your shapes are waiting. Come back and cut them in half!";
            msData.Add(tempData.key, tempData);

            tempData = new MessageTemplate();
            tempData.key = "notify:thirdday";
            tempData.Text = "New levels are ready. Can you make the perfect cut?";
            msData.Add(tempData.key, tempData);

            tempData = new MessageTemplate();
            tempData.key = "notify:fourthday";
            tempData.Text = "We miss you! Come back and win a crown.";
            msData.Add(tempData.key, tempData);
        }

        return msData;
    }

    /// <summary>
    /// Parts are joined with ":"; a key with no entry gives null.
    /// </summary>
    public static MessageTemplate Tem(params object[] keys)
    {
        // Builds the table first, so Tem works even when called before Dic.
        Dic();
        // Needs at least one part; Tem("notify", "nextday") builds "notify:nextday", the same key
        // as Tem("notify:nextday").
        var keyStr = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; i++)
        {
            keyStr.Append(":").Append(keys[i].ToString());
        }

        MessageTemplate data;
        if (msData.TryGetValue(keyStr.ToString(), out data))
        {
            return data;
        }

        return null;
    }
}
