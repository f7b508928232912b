/*
 * Asks the player to confirm leaving a level at the cost of one life. ShowDialog instantiates the
 * prefab under the Canvas, sets the message, shows the dialog and blocks slicing input. The lives
 * label follows GameData.OnLivesUpdate from SuperAwake until OnDestroy. Exit takes the life and
 * hands the exit to the gameplay UI; Keep Playing only restores input.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class QuitLevelDialog : DialogBase
{
    public static QuitLevelDialog Instance { get; private set; }

    public Text textLifeCount;

    public GameObject top;

    public Text lblMsg;

    public static void ShowDialog(string msg)
    {
        GameObject dialog = Common.InstantiatePrefab(
            "UI/Prefab/QuitLevelDialog",
            GameObject.Find("Canvas"),
            true
            );
        QuitLevelDialog script = dialog.GetComponent<QuitLevelDialog>();
        dialog.transform.localScale = Vector3.one;
        dialog.transform.GetComponent<RectTransform>().offsetMin = Vector3.zero;
        dialog.transform.GetComponent<RectTransform>().offsetMax = Vector3.zero;
        script.InitText(msg);
        script.Show();

        if (GameManager.Instance != null)
        {
            Slicer2DController gameCtrl = GameManager.Instance.GetGameController();
            if (gameCtrl != null)
            {
                gameCtrl.SetEnableClick(false);
            }
        }
    }

    protected void InitText(string msg)
    {
        // A prefab without a message label silently ignores msg.
        if(lblMsg != null)
        {
            lblMsg.text = msg;
        }
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Instance = this;
        if (Common.IsIphoneXSeries())
        {
            var top_tf = top.GetComponent<RectTransform>();
            var pos = top_tf.anchoredPosition3D;
            // Here the 80-unit shift is added to the current position.
            top_tf.anchoredPosition3D = pos + new Vector3(0, -80, 0);
        }
        // Filled here so the label is correct before any lives event arrives.
        RefreshText();
        GameData.OnLivesUpdate += OnLivesUpdate;
    }

    void OnDestroy()
    {
        GameData.OnLivesUpdate -= OnLivesUpdate;
        Instance = null;
    }

    void OnLivesUpdate(int count)
    {
        if(textLifeCount != null)
        {
            textLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        }
    }

    public void RefreshText()
    {
        if(textLifeCount != null)
        {
            textLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        }
    }

    public void OnClickExit()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null, true);

        // When lives are full before losing one, the refill timer starts now. Otherwise the
        // running timer keeps its schedule.
        if(GameData.GetLivesCount() == Singleton<LivesSystem>.Instance.MaxLives)
        {
            // This runs before ModLivesCount, so it sees the count before the loss: 5 of 5 sets
            // the refill time to now plus LifeRefillTime, and 3 of 5 leaves it.
            GameData.SetNextLifeRefillTime(Singleton<LivesSystem>.Instance.NowTimeSeconds() + Singleton<LivesSystem>.Instance.LifeRefillTime);
        }
        GameData.ModLivesCount(-1);

        if (GameManager.Instance != null)
        {
            GamePlayMainUI gamePlayUI = GameManager.Instance.GetGamePlayMainUI();
            if (gamePlayUI != null)
            {
                // The gameplay UI does the actual exit, after the life has been removed.
                gamePlayUI.QuitLevelAfterBreakHeart();
            }
        }
    }

    /// <summary>
    /// Leaves without cost; only the input that ShowDialog disabled is restored.
    /// </summary>
    public void OnClickKeepPlaying()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null, true);

        //只需要把按钮可点击
        if (GameManager.Instance != null)
        {
            Slicer2DController gameCtrl = GameManager.Instance.GetGameController();
            if (gameCtrl != null)
            {
                gameCtrl.SetEnableClick(true);
            }
        }
    }
}
