/*
 * Shows one wheel slot or the won prize from an AwardTemplateCommon config, and credits that prize
 * to the player's GameData counts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 转盘条目
/// </summary>
public class TurntableItem : MonoBehaviour
{
    public Image Im_Icon;
    public Text Label_Num;

    public AwardTemplateCommon m_Config;

    /// <summary>
    /// Loads the icon by name from Resources; isReward adds a "+" before the value. Types other
    /// than 1–3 leave the label text unchanged.
    /// </summary>
    public void Init(AwardTemplateCommon config, bool isReward)
    {
        this.m_Config = config;
        string path = "UI/Texture/TurnTable/" + m_Config.Icon;
        this.Im_Icon.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        if (config.AwardType == 1)  // 金币
        {
            this.Label_Num.text = isReward ? "+" + m_Config.Value : string.Empty + m_Config.Value;
        }
        else if (config.AwardType == 2) // 提示
        {
            this.Label_Num.text = isReward ? "+" + m_Config.Value : string.Empty + m_Config.Value;
        }
        else if (config.AwardType == 3) // 生命
        {
            this.Label_Num.text = isReward ? "+" + m_Config.Value : string.Empty + m_Config.Value;
        }
    }

    /// <summary>
    /// 增加奖励到玩家
    /// </summary>
    public void AddToPlayer()
    {
        // Types 1, 2 and 3 add to gold, hints and lives; any other type credits nothing.
        switch (this.m_Config.AwardType)
        {
            case 1:
                GameData.ModGoldCount(this.m_Config.Value);
                break;
            case 2:
                GameData.ModFreeHintCount(this.m_Config.Value);
                break;
            case 3:
                GameData.ModLivesCount(this.m_Config.Value);
                break;
        }
    }
}
