/*
 * Runs a six-slot prize wheel dialog. SuperStart draws one shuffled award per team 1–6 from the
 * award tables, fills the wheel items and starts a spin at once. ButtonEvent_Turn picks a
 * weighted-random slot, and TurnWheel rotates Root_Turn along m_AnimationCurve to that slot's
 * angle, then pops up m_GetAward and schedules ButtonEvent_GetAward through Invoke after 2
 * seconds. GetAward credits the prize, plays the counter and flying-icon animation, and then
 * reveals the extra-spin, back and next-level buttons. The flags b_IsSpinning, b_IsTurnOver,
 * b_IsOnceMore and b_IsGetAward gate these steps so each spin pays out once, and the extra-spin
 * button is not shown again once b_IsOnceMore is set.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 转盘对话框
/// </summary>
public class TurntableDialog : DialogBase
{
    //--------按钮--------
    public Button Btn_OnceMore;
    public Button Btn_NextLevel;

    /// <summary>
    /// Wheel slots in order; SuperStart and GridAward rely on index i sitting at i * -60 degrees,
    /// and SuperStart reads indexes 0–5, so at least six items are needed.
    /// </summary>
    public TurntableItem[] m_AwardItems;    // 奖励
    public TurntableItem m_GetAward;

    //--------动画配置--------
    private List<AwardTemplateCommon> AwardPool = new List<AwardTemplateCommon>();
    /// <summary>
    /// Scratch list rebuilt for each team in SuperStart; only its first entry after shuffling
    /// reaches AwardPool.
    /// </summary>
    private List<AwardTemplateCommon> ListAward = new List<AwardTemplateCommon>();
    public AnimationCurve m_AnimationCurve;
    [Space]
    public float TurnDuration = 4.0f;
    /// <summary>
    /// Full turns added before landing; ButtonEvent_Turn multiplies this by -360 to build the
    /// target angle.
    /// </summary>
    public int TurnRound = 12;
    /// <summary>
    /// Degrees of travel between spin tick sounds in TurnWheel.
    /// </summary>
    public float SoundAngle = 15.0f;

    //--------其他配置--------
    public Transform Root_Turn;
    public Transform Root_CoinAnime;    // 显示获取到的奖励展示动画Transform
    public Transform Root_HintAnim;
    public Transform Root_LifeAnim;

    public Text lblCoinCount;
    public Text lblFreeHintCount;
    public Text lblLifeCount;

    public CoinAnimation Obj_CoinAnime; // 显示获取到的奖励展示动画prefab
    public CoinAnimation Obj_HintAnim;
    public CoinAnimation Obj_LifeAnim;

    /// <summary>
    /// Static, so it is shared by every dialog instance; SuperStart recomputes it as 1 plus the six
    /// pool weights before any weighted pick.
    /// </summary>
    private static int m_TotalWeight;   // 总权重

    private bool b_IsSpinning;          // 正在转动
    /// <summary>
    /// Set when a spin starts; ButtonEvent_Turn refuses to spin again until an extra spin clears
    /// it.
    /// </summary>
    private bool b_IsTurnOver;           // 已经转了一次
    /// <summary>
    /// Once set, GetAward no longer shows Btn_OnceMore.
    /// </summary>
    private bool b_IsOnceMore;          // 点击了再来一次
    private bool b_IsGetAward;          // 已经领取奖励

    private int m_AwardIndex;           // 此次获取的奖励Index （随机）

    public static TurntableDialog Instance { get; private set; }

    public GameObject getRewardRoot;

    public GameObject coinIcon;
    public GameObject hintIcon;
    public GameObject lifeIcon;

    public GameObject _top;
    public GameObject _btnBack;

    public GameObject goldNode;
    public GameObject helpNode;
    public GameObject lifeNode;

    protected override void SuperAwake()
    {
        base.SuperAwake();

        // Static access point used by GetAward and other callers; OnDestroy clears it again.
        Instance = this;
        ShowGameData();
        this.RegisterGameDataChangeEvent();
        this.DoUIAdaption();
    }

    /// <summary>
    /// Subscribes only to gold and hint changes, so the lives label is refreshed only by
    /// ShowGameData and ShowGetRewardAnimation; OnDestroy must remove the same handlers.
    /// </summary>
    private void RegisterGameDataChangeEvent()
    {
        GameData.OnGoldCountUpdate += this.OnGoldCountUpdate;
        GameData.OnFreeHintCountUpdate += this.OnFreeHintCountUpdate;
    }

    private void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            RectTransform rect = _top.GetComponent<RectTransform>();
            // Moves the top bar 80 units down on devices that Common.IsIphoneXSeries reports.
            rect.anchoredPosition3D = new Vector3(0, -80, 0);
        }
    }

    /// <summary>
    /// Unsubscribes from the static GameData events so they do not keep calling into a destroyed
    /// dialog.
    /// </summary>
    private void OnDestroy()
    {
        GameData.OnGoldCountUpdate -= this.OnGoldCountUpdate;
        GameData.OnFreeHintCountUpdate -= this.OnFreeHintCountUpdate;
        Instance = null;
    }

    private void ShowGameData()
    {
        if (this.lblCoinCount != null)
            this.lblCoinCount.text = GameData.GetGoldCount().ToString();

        if (this.lblFreeHintCount != null)
            this.lblFreeHintCount.text = GameData.GetFreeHintCount().ToString();

        if (this.lblLifeCount != null)
            this.lblLifeCount.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;

        // The gold and hint nodes show in either the gold or the life version; the lives node
        // shows only in the life version.
        this.goldNode.gameObject.SetActive(GameData.IsGoldVersion() || GameData.IsLifeVersion());
        this.helpNode.gameObject.SetActive(GameData.IsGoldVersion() || GameData.IsLifeVersion());
        this.lifeNode.gameObject.SetActive(GameData.IsLifeVersion());
    }

    private void OnGoldCountUpdate(int count)
    {
        if (this.lblCoinCount != null)
            this.lblCoinCount.text = count.ToString();
    }

    private void OnFreeHintCountUpdate(int count)
    {
        if (this.lblFreeHintCount != null)
            this.lblFreeHintCount.text = count.ToString();
    }

    /// <summary>
    /// Loads the dialog prefab, parents it to the object named "Canvas" and zeroes its offsets so
    /// it stretches over the whole canvas before showing it with the scale-and-fade popup.
    /// </summary>
    public static void ShowDialog()
    {
        GameObject res = Resources.Load("UI/Prefab/TurntableDialog") as GameObject;
        GameObject dialogObj = GameObject.Instantiate(res);
        if (dialogObj != null)
        {
            dialogObj.transform.SetParent(GameObject.Find("Canvas").transform);
            dialogObj.transform.localScale = Vector3.one;

            RectTransform rect = dialogObj.GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.offsetMin = Vector2.zero;
                rect.offsetMax = Vector2.zero;
            }

            dialogObj.GetComponent<TurntableDialog>().Show(null, DialogBase.DialogPopupMode.ScaleOutbackWithAlpha);
        }
    }

    /// <summary>
    /// 初始化奖池并开始转动
    /// </summary>
    protected override void SuperStart()
    {
        // Every button starts hidden; they reappear only after a payout in GetAward and
        // ShowBtnClose.
        this.Btn_OnceMore.gameObject.SetActive(false);
        this.Btn_NextLevel.gameObject.SetActive(false);
        this._btnBack.gameObject.SetActive(false);
        this.AwardPool.Clear();
        this.ListAward.Clear();
        // Team numbers 1 to 6 each supply exactly one slot; the life version reads CAwardTemplate
        // and the other versions read AwardTemplate, so every team must have at least one entry or
        // ListAward[0] throws.
        for (int i = 1; i <= 6; i++)  // 打乱每一组数据
        {
            this.ListAward.Clear();
            if (!GameData.IsLifeVersion())
            {
                foreach (var key in AwardTemplate.Dic().Keys)
                {
                    if (AwardTemplate.Dic()[key].Team == i)
                    {
                        AwardTemplateCommon temp = new AwardTemplateCommon();
                        temp.key = key;
                        temp.AwardType = AwardTemplate.Dic()[key].AwardType;
                        temp.Icon = AwardTemplate.Dic()[key].Icon;
                        temp.Team = AwardTemplate.Dic()[key].Team;
                        temp.Value = AwardTemplate.Dic()[key].Value;
                        temp.Weight = AwardTemplate.Dic()[key].Weight;
                        this.ListAward.Add(temp);
                    }
                }

                // Fisher–Yates shuffle: each position j from the end swaps with a random index
                // from 0 to j, so every entry of the team is equally likely to land first.
                System.Random random = new System.Random();
                for (int j = ListAward.Count - 1; j > 0; j--)
                {
                    int swapIndex = random.Next(j + 1);
                    AwardTemplateCommon temp = this.ListAward[j];
                    this.ListAward[j] = this.ListAward[swapIndex];
                    this.ListAward[swapIndex] = temp;
                }
            }
            else
            {
                foreach (var key in CAwardTemplate.Dic().Keys)
                {
                    if (CAwardTemplate.Dic()[key].Team == i)
                    {
                        AwardTemplateCommon temp = new AwardTemplateCommon();
                        temp.key = key;
                        temp.AwardType = CAwardTemplate.Dic()[key].AwardType;
                        temp.Icon = CAwardTemplate.Dic()[key].Icon;
                        temp.Team = CAwardTemplate.Dic()[key].Team;
                        temp.Value = CAwardTemplate.Dic()[key].Value;
                        temp.Weight = CAwardTemplate.Dic()[key].Weight;
                        this.ListAward.Add(temp);
                    }
                }
                System.Random random = new System.Random();
                for (int j = ListAward.Count - 1; j > 0; j--)
                {
                    int swapIndex = random.Next(j + 1);
                    AwardTemplateCommon temp = this.ListAward[j];
                    this.ListAward[j] = this.ListAward[swapIndex];
                    this.ListAward[swapIndex] = temp;
                }
            }

            Debug.Log("类型" + i + "的奖励共有" + ListAward.Count + "种");

            Debug.Log("奖池新增,配置ID" + ListAward[0].key);
            // Pool index i - 1 now holds team i's award, so wheel slot k shows team k + 1.
            this.AwardPool.Add(this.ListAward[0]);
        }
        // Starting at 1 keeps the upper bound of Random.Range above zero even when every weight is
        // 0.
        m_TotalWeight = 1;
        for (int i = 0; i < 6; i++)
        {
            m_AwardItems[i].Init(this.AwardPool[i], false);
            m_TotalWeight += this.AwardPool[i].Weight;
        }
        this.ButtonEvent_Turn();
    }

    /// <summary>
    /// 转动
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="maxAngle"></param>
    /// <returns></returns>
    private IEnumerator TurnWheel(float duration, float maxAngle)
    {
        // Hidden again because an extra spin can start while these buttons are visible.
        this.Btn_OnceMore.gameObject.SetActive(false);
        this.Btn_NextLevel.gameObject.SetActive(false);

        this.b_IsSpinning = true;
        this.b_IsGetAward = false;

        float elapsed = 0;
        // eulerAngles.z is read back between 0 and 360, so after a previous spin the start is the
        // landed angle reduced to that range.
        float startAngle = this.Root_Turn.eulerAngles.z;
        // Turns the absolute target into a relative sweep so the final angle equals the target
        // passed in. Example: start 240, target -4200 gives a sweep of -4440, and 240 + (-4440)
        // lands on -4200.
        maxAngle -= startAngle;

        float deltaAngle = startAngle;
        float lastAngle = startAngle;
        yield return new WaitWhile(() =>
        {
            float angle = maxAngle * m_AnimationCurve.Evaluate(elapsed / duration);
            // Adds the absolute per-frame travel, so the ticks follow speed whether the curve
            // moves forward or back.
            deltaAngle += Mathf.Abs(angle - lastAngle);
            this.Root_Turn.eulerAngles = new Vector3(0, 0, angle + startAngle);
            elapsed += Time.deltaTime;

            // Plays at most one tick per frame even if several SoundAngle steps were crossed; the
            // whole steps are then removed. Example: SoundAngle 15 and 37 accumulated plays once
            // and leaves 7.
            if (deltaAngle / (SoundAngle) >= 1)
            {
                Common.PlaySoundEffect("SFX:spinWheel");
                deltaAngle -= (int)(deltaAngle / SoundAngle) * SoundAngle;
            }
            lastAngle = angle;
            return elapsed < duration;
        });
        // Snaps to the exact target, because the last curve sample is taken before elapsed reaches
        // duration.
        this.Root_Turn.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
        this.b_IsSpinning = false;

        Debug.Log("显示奖励" + this.m_AwardIndex);
        // Pops the prize panel from scale 0 to 1 over 0.3 seconds.
        this.m_GetAward.transform.parent.localScale = Vector3.zero;
        DOTween.To(
                    delegate
                    {
                        return this.m_GetAward.transform.parent.localScale;
                    },
                    delegate (Vector3 value)
                    {
                        this.m_GetAward.transform.parent.localScale = value;
                    }, Vector3.one, 0.3F);
        this.m_GetAward.transform.parent.gameObject.SetActive(true);
        Common.PlaySoundEffect("SFX:getreward");
        // Calls the method by its name string, so renaming ButtonEvent_GetAward silently stops the
        // automatic payout.
        this.Invoke("ButtonEvent_GetAward", 2.0f);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    private IEnumerator GetAward()
    {
        switch (this.m_GetAward.m_Config.AwardType)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }
        // Started before AddToPlayer on purpose: the coroutine runs up to its first yield at once
        // and reads the current count as nowNum, so the counter animates from the old value to the
        // new one.
        StartCoroutine(this.ShowGetRewardAnimation(this.m_GetAward.m_Config.AwardType,
            this.m_GetAward.m_Config.Value, Instance.Root_Turn.position));
        this.m_GetAward.AddToPlayer();

        float time = 0.5F;
        float duration = time;
        yield return new WaitWhile(() =>
        {
            // Shrinks the prize panel from 1 to 0 over 0.5 seconds as duration counts down.
            this.m_GetAward.transform.parent.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, 1 - duration / time);
            duration -= Time.deltaTime;
            return duration > 0;
        });
        this.m_GetAward.transform.parent.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        // Only the first spin offers the ad-funded extra spin.
        if (!b_IsOnceMore)
        {
            this.Btn_OnceMore.gameObject.SetActive(true);
        }

        // ButtonEvent_OnceMore cancels this call by name if the extra spin is taken.
        this.Invoke("ShowBtnClose", 1.5f);
    }

    /// <summary>
    /// Reveals the back and next-level buttons once a payout has finished.
    /// </summary>
    private void ShowBtnClose()
    {
        this._btnBack.gameObject.SetActive(true);
        this.Btn_NextLevel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示获取奖励的动画
    /// </summary>
    /// <param name="awardType"></param>
    /// <param name="getCount"></param>
    /// <returns></returns>
    private IEnumerator ShowGetRewardAnimation(int awardType, int getCount, Vector3 startPos)
    {
        int nowNum = 0;
        CoinAnimation anim = null;
        Transform animationParent = null;
        GameObject icon = null;
        Text gameDataLabel = null;
        // True for every type except 1, so hints and lives spawn a single flying icon and only
        // gold spawns a stream.
        bool generateOnlyOneIcon = awardType == 1 ? false : true;    // 如果是体力，只生成一个图标动画，体力瞬间就增加了
        int generateIconCount = 0;                                   // 生成的图标次数
        switch (awardType)
        {
            case 1:
                nowNum = GameData.GetGoldCount();
                anim = this.Obj_CoinAnime;
                animationParent = this.Root_CoinAnime;
                icon = this.coinIcon;
                gameDataLabel = this.lblCoinCount;
                break;
            case 2:
                nowNum = GameData.GetFreeHintCount();
                anim = this.Obj_HintAnim;
                animationParent = this.Root_HintAnim;
                icon = this.hintIcon;
                gameDataLabel = this.lblFreeHintCount;
                break;
            case 3:
                nowNum = GameData.GetLivesCount();
                anim = this.Obj_LifeAnim;
                animationParent = this.Root_LifeAnim;
                icon = this.lifeIcon;
                gameDataLabel = this.lblLifeCount;
                break;
            // Unknown award types animate on the gold label and gold icon.
            default:
                nowNum = GameData.GetGoldCount();
                anim = this.Obj_CoinAnime;
                animationParent = this.Root_CoinAnime;
                icon = this.coinIcon;
                gameDataLabel = this.lblCoinCount;
                break;
        }
        // Example: 100 gold plus 50 gives 150; at 0.4 seconds in, duration is 0.6, the lerp factor
        // is 0.4 and the label shows 120.
        int finalCount = nowNum + getCount;
        float duration = 1f;
        float createCoinInterval = 0f;
        yield return new WaitWhile(() =>
        {
            if (awardType == 1 || awardType == 2)   // 金币和提示没有最大值 
            {
                // The label is rewritten every frame for the full second; the lives label also
                // appends the maximum.
                gameDataLabel.text = string.Empty + (int)Mathf.Lerp(nowNum, finalCount, 1 - duration / 1f);
            }
            else
            {
                gameDataLabel.text = string.Empty + (int)Mathf.Lerp(nowNum, finalCount, 1 - duration / 1f) + "/" + Singleton<LivesSystem>.Instance.MaxLives;
            }
            if (finalCount > nowNum && createCoinInterval <= 0)
            {
                // Icons spawn only while more than the prefab's Duration remains (0.5 seconds by
                // default), and always with Obj_CoinAnime's value for every type, so with
                // 0.1-second spacing about five coins start and can finish within the second.
                if (duration > this.Obj_CoinAnime.Duration)
                {
                    // Spawns on every tick when a stream is allowed, or only on the first tick
                    // otherwise.
                    if (!generateOnlyOneIcon || generateOnlyOneIcon && generateIconCount == 0)
                    {
                        var coin = GameObject.Instantiate(anim, animationParent);
                        coin.Play(animationParent.InverseTransformPoint(startPos), animationParent.InverseTransformPoint(icon.transform.position), null);
                        createCoinInterval = 0.1f;
                        generateIconCount++;
                    }
                }

            }
            duration -= Time.deltaTime;
            createCoinInterval -= Time.deltaTime;

            return duration > 0;
        });
        // Writes the exact final value, since the per-frame lerp is truncated and may stop short.
        if (awardType == 1 || awardType == 2)   // 金币没有最大值 
        {
            gameDataLabel.text = string.Empty + finalCount;
        }
        else
        {
            gameDataLabel.text = string.Empty + finalCount + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        }
    }

    /// <summary>
    /// 根据权重获取随机奖品
    /// </summary>
    /// <returns></returns>
    private int GetRandomAwardByWeight()
    {
        // Builds pairs of slot index and score, then keeps the highest score.
        var list = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < m_AwardItems.Length; i++)
        {
            // Each slot gets its weight plus 1 times a random integer from 0 to m_TotalWeight - 1,
            // so a larger weight raises the slot's chance without making the draw strictly
            // proportional. Example: weights 10 and 0 with total 11 give multipliers 11 and 1
            // applied to draws from 0 to 10.
            int value = (m_AwardItems[i].m_Config.Weight + 1) * UnityEngine.Random.Range(0, m_TotalWeight);
            list.Add(new KeyValuePair<int, int>(i, value));
        }
        // Sorts in descending order of score, so index 0 holds the best score.
        list.Sort(delegate (KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2)
        {
            return kvp2.Value - kvp1.Value;
        });

        return list[0].Key;
    }

    //--------按钮事件--------
    public void ButtonEvent_Turn()
    {
        // b_IsTurnOver allows one spin until an extra spin resets it.
        if (this.b_IsTurnOver || this.b_IsSpinning)
            return;
        this.b_IsTurnOver = true;
        // The prize is fixed before the spin starts, and the wheel animation only shows it.
        this.m_AwardIndex = this.GetRandomAwardByWeight();
        this.m_GetAward.Init(m_AwardItems[this.m_AwardIndex].m_Config, true);
        // 获取应该停止的角度
        float endAngle = -360 * TurnRound + this.m_AwardIndex * 60;
        StartCoroutine(this.TurnWheel(TurnDuration, endAngle));
    }

    public void ButtonEvent_OnceMore()
    {
        if (this.b_IsSpinning)
            return;
        // The spin is reset only inside the success callback, so a failed or skipped ad leaves the
        // dialog as it was.
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.TurntableOnceMore, (success) =>
        {
            if (success)
            {
                // Stops the delayed back and next-level reveal from the previous payout.
                this.CancelInvoke("ShowBtnClose");
                this._btnBack.gameObject.SetActive(false);
                b_IsTurnOver = false;
                this.m_GetAward.transform.parent.gameObject.SetActive(false);
                // Marks the extra spin as used before ButtonEvent_Turn runs.
                b_IsOnceMore = true;
                ButtonEvent_Turn();
                Common.s_preShowChartBoost = Time.realtimeSinceStartup;
            }
        }, null, null);
        Common.PlaySoundEffect("Common:button");
    }

    /// <summary>
    /// Same reset and spin as the ad success path, but with no ad and without cancelling a pending
    /// ShowBtnClose.
    /// </summary>
    public void TurnOnceMore()
    {
        b_IsTurnOver = false;
        this.m_GetAward.transform.parent.gameObject.SetActive(false);
        b_IsOnceMore = true;
        ButtonEvent_Turn();
    }

    /// <summary>
    /// Reached by the Invoke in TurnWheel; b_IsGetAward is cleared at each spin start, so each spin
    /// pays out once.
    /// </summary>
    public void ButtonEvent_GetAward()
    {
        if (this.b_IsGetAward)
            return;
        this.b_IsGetAward = true;
        StartCoroutine(this.GetAward());
    }

    public void OnClickNextLevel()
    {
        Common.PlaySoundEffect("Common:button");
        this.Hide(() =>
        {
            if (GameData.IsGoldVersion())
            {
                // Removes "Level" and parses the rest. Example: "Level24" gives 24.
                int nowLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                // Applies only on every twelfth level that is not the last in BLevelCutTemplate,
                // when the next level is the newest playable one and the unlock has not been shown
                // yet; it records the unlock and quits to the menu instead of advancing.
                if (nowLevel % 12 == 0 && nowLevel < BLevelCutTemplate.Dic().Count && GameData.GetMaxPlayableLevel() == (nowLevel + 1) && !GameData.GetIsShowUnlock(nowLevel))
                {
                    GameData.SetShowUnlock(nowLevel);
                    GameManager.Instance.QuitGame(true);
                }
                else
                {
                    if (GameManager.Instance != null)
                        GameManager.Instance.GoToNextLevel();
                }
            }
            else
            {
                if (GameManager.Instance != null)
                    GameManager.Instance.GoToNextLevel();
            }
        }, true);
    }

    /// <summary>
    /// 打开商店
    /// </summary>
    public void OnClickShowShop()
    {
        Common.PlaySoundEffect("Common:button");
        ShopDialog.ShowDialog();
        ShopDialog.Instance.IAPSource = ShopDialog.GotoIAPSource.TurnTableUI;
    }

    public void OnClickBack()
    {
        Common.PlaySoundEffect("Common:button");
        this.Hide(null, true);
    }

    public void OnClickAddLives()
    {
        AddLifeDialog.ShowDialog(AddLifeDialog.EnumAddLifeSource.levelPassPage);
    }

    [ContextMenu("Grid Award")]
    private void GridAward()
    {
        // Editor helper. RotateAround is relative, so running it again adds another offset to
        // every item.
        float slotAngle = -60f;
        for (int i = 0; i < m_AwardItems.Length; i++)
        {
            m_AwardItems[i].transform.RotateAround(Root_Turn.position, Vector3.forward, i * slotAngle);
        }
    }
}
