/*
 * Lets the player add lives, either one life for 25 gold or three lives for a rewarded video.
 * ShowDialog saves the caller's source in a static field, instantiates the prefab under the
 * Canvas, fills the labels, blocks slicing input and sends a tracking event. Both purchase paths
 * change GameData first and then run ShowGetLifeAnimation, which flies icons to the lives icon
 * while the label counts up. OnClickClose hides the dialog and then, from the game state and
 * remaining lives, quits the level, resets it or restores input.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class AddLifeDialog : DialogBase
{
    /// <summary>
    /// Tracking sends the enum's integer value; homepage and levelSelectPage count as outside a
    /// level.
    /// </summary>
    public enum EnumAddLifeSource
    {
        homepage,
        levelSelectPage,
        levelPassPage,
        levelFailPage,
        gameplayPage
    }

    /// <summary>
    /// Set in SuperAwake and cleared in OnDestroy, so it is null whenever no dialog exists.
    /// </summary>
    public static AddLifeDialog Instance { get; private set; }

    /// <summary>
    /// Cloned once for each flying icon; its Duration decides how late in the animation a new icon
    /// may still start.
    /// </summary>
    public CoinAnimation Obj_CoinAnime;
    public Transform Root_CoinAnime;
    GameObject _heartStartNode;

    public GameObject lifeIcon;

    public Text textGold;
    public GameObject top;
    public Text textLives;
    public Text textTopGold;

    /// <summary>
    /// Static because ShowDialog sets it before the instance exists; the video button reads it
    /// later to pick the level it reports.
    /// </summary>
    static EnumAddLifeSource source;

    public static void ShowDialog(EnumAddLifeSource sourceType)
    {
        source = sourceType;
        

        GameObject prefab = Resources.Load("UI/Prefab/AddLifeDialog") as GameObject;
        GameObject dialog = GameObject.Instantiate(prefab);
        if (dialog != null)
        {
            // Zeroing offsetMin and offsetMax makes the rect match its anchors, so a
            // stretch-anchored prefab fills the Canvas.
            dialog.transform.SetParent(GameObject.Find("Canvas").transform);
            dialog.transform.localScale = Vector3.one;
            dialog.transform.GetComponent<RectTransform>().offsetMin = Vector3.zero;
            dialog.transform.GetComponent<RectTransform>().offsetMax = Vector3.zero;
            AddLifeDialog script = dialog.GetComponent<AddLifeDialog>();
            script.RefreshText();

            script.Show();
            if (GameManager.Instance != null)
            {
                Slicer2DController gameCtrl = GameManager.Instance.GetGameController();
                if (gameCtrl != null)
                {
                    // Input stays blocked while the dialog is open; OnClickClose turns it back on
                    // only in a level that has not failed.
                    gameCtrl.SetEnableClick(false);
                }
            }


            // Outside a level the highest playable level is reported; inside one it is parsed from
            // CurrentLevel, e.g. "Level10005" gives 10005.
            bool isOutLevel = sourceType == EnumAddLifeSource.levelSelectPage || sourceType == EnumAddLifeSource.homepage;
            RenveVanHelper.Level = isOutLevel ? GameData.GetMaxPlayableLevel() : int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
            // Step 1 of the fillEnergy sequence: the dialog was shown. Step 2 is the video press
            // and step 3 the granted reward.
            RenveVanHelper.Track("fillEnergy", 1, (int)sourceType, GameData.GetLivesCount());
        }
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Instance = this;

        // When the device check in Common is true, the top bar is placed 80 units below its
        // anchor.
        if (Common.IsIphoneXSeries())
        {
            var top_tf = top.GetComponent<RectTransform>();
            var pos = top_tf.anchoredPosition3D;
            top_tf.anchoredPosition3D = new Vector3(0, -80, 0);
        }

        // Gold changes, including purchases made in the shop this dialog opens, rerun RefreshText.
        GameData.OnGoldCountUpdate += OnGoldCountUpdate;
    }

    void OnDestroy()
    {
        // Removing the handler keeps the static event from calling into a destroyed dialog.
        GameData.OnGoldCountUpdate -= OnGoldCountUpdate;
        Instance = null;
    }

    void OnGoldCountUpdate(int count)
    {
        RefreshText();
    }

    void OnLivesUpdate(int count)
    {
        textLives.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        textTopGold.text = GameData.GetGoldCount().ToString();
        if (GameData.GetGoldCount() >= 25)
        {
            textGold.color = Color.white;
        }
        else
        {
            textGold.color = Color.red;
        }
    }


    /// <summary>
    /// Gold turns red below 25, the price of one life, and white at 25 or more; lives show as
    /// current over maximum, e.g. "3/5".
    /// </summary>
    public void RefreshText()
    {
        if (GameData.GetGoldCount() >= 25)
        {
            textGold.color = Color.white;
        }
        else
        {
            textGold.color = Color.red;
        }
        textLives.text = GameData.GetLivesCount() + "/" + Singleton<LivesSystem>.Instance.MaxLives;
        textTopGold.text = GameData.GetGoldCount().ToString();
    }

    /// <summary>
    /// Animates a gain that GameData already holds: it rewinds to the old count, starts an icon
    /// every 0.1 s from startPos toward lifeIcon, and counts the label up over 0.7 s.
    /// </summary>
    IEnumerator ShowGetLifeAnimation(int getCount,Vector3 startPos)
    {
        int nowNum = 0;
        // A single life gets exactly one icon; larger gains keep spawning until the spawn window
        // closes.
        bool generateOnlyOneIcon = getCount == 1;
        int generateIconCount = 0;

        // Subtracting the gain recovers the old count, e.g. 4 lives after buying one gives nowNum
        // 3 and finalCount 4.
        nowNum = GameData.GetLivesCount() - getCount;
        var anim = Obj_CoinAnime;
        var animationParent = Root_CoinAnime;
        var icon = lifeIcon;
        var gameDataLabel = textLives;
        int finalCount = nowNum + getCount;
        Debug.Log("当前" + nowNum + "增加" + getCount);

        float duration = 0.7f;//动画持续总时间，可自己随意设定
        float createCoinInterval = 0;
        // WaitWhile runs the lambda once per frame, so its body serves as the per-frame update and
        // the wait ends when it returns false.
        yield return new WaitWhile(() =>
        {
            // As duration falls from 0.7 to 0, the factor rises from 0.3 to 1; for 3 to 6 lives
            // the label starts at (int)3.9 = 3. Lerp clamps the factor, so a negative duration
            // still gives finalCount.
            gameDataLabel.text = (int)Mathf.Lerp(nowNum, finalCount, 1 - duration / 1f) + "/" + Singleton<LivesSystem>.Instance.MaxLives;
            // Icons start only while more time remains than one flight takes, so each lands before
            // the loop ends.
            if (finalCount > nowNum && createCoinInterval <= 0 && duration > Obj_CoinAnime.Duration)
            {
                if (!generateOnlyOneIcon || (generateOnlyOneIcon && generateIconCount == 0))
                {
                    Common.PlaySoundEffect("SFX:getCoins");
                    var coin = GameObject.Instantiate(anim, animationParent);
                    // Both endpoints are converted into the parent's local space, where the cloned
                    // icon lives.
                    coin.Play(animationParent.InverseTransformPoint(startPos), animationParent.InverseTransformPoint(icon.transform.position));
                    createCoinInterval = 0.1f;
                    generateIconCount++;

                }
            }

            // The timer advances by frame time.
            duration -= Time.deltaTime;
            // The spawn timer runs below zero between spawns; the next icon starts on the first
            // frame it is at or under zero.
            createCoinInterval -= Time.deltaTime;
            return duration > 0;
        });

        // Writes the exact total after the loop, whatever the frame timing was.
        gameDataLabel.text = finalCount + "/" + Singleton<LivesSystem>.Instance.MaxLives;
    }

    public void OnClickGetOneByWatchVideo()
    {
        Common.PlaySoundEffect("Common:button");
        bool isOutLevel = source == EnumAddLifeSource.levelSelectPage || source == EnumAddLifeSource.homepage;
        RenveVanHelper.Level = isOutLevel ? GameData.GetMaxPlayableLevel() : int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        RenveVanHelper.Track("fillEnergy", 2, (int)source, GameData.GetLivesCount());

        // On success three lives are added, logged to both trackers and animated; RefreshText runs
        // whether or not the ad succeeded.
        AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.GetLife, (success) =>
        {
            if (success)
            {
                GameData.ModLivesCount(3);

                bool isOutLevel1 = source == EnumAddLifeSource.levelSelectPage || source == EnumAddLifeSource.homepage;
                RenveVanHelper.Level = isOutLevel1 ? GameData.GetMaxPlayableLevel() : int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
                RenveVanHelper.Track("fillEnergy", 3, (int)source, GameData.GetLivesCount());

                var parameters = new Dictionary<string, string>();
                // Uses isOutLevel from the enclosing method; it comes from the same static source
                // as isOutLevel1.
                parameters.Add("level", isOutLevel ? GameData.GetMaxPlayableLevel().ToString() : GameManager.CurrentLevel.Replace("Level", string.Empty));
                parameters.Add("location", source.ToString());
                EventTrackingHelper.TrackEvent("fillEnergy", parameters);

                // realtimeSinceStartup ignores Time.timeScale, so this stores real elapsed time.
                Common.s_preShowChartBoost = Time.realtimeSinceStartup;


                // Stopping the running animation first keeps two coroutines from writing the lives
                // label at once.
                StopAllCoroutines();
                _heartStartNode = transform.Find("content/Panel/BtnGetFiveLivesByWatchVideo/Heart5").gameObject;
                StartCoroutine(ShowGetLifeAnimation(3, _heartStartNode.transform.position));
            }
            RefreshText();
        });
    }

    public void OnClickBuyOne()
    {
        Common.PlaySoundEffect("Common:button");
        // At 25 gold or more one life is bought; with less, the shop opens instead.
        if (GameData.GetGoldCount() >= 25)
        {
            RefreshText();
            GameData.ModGoldCount(-25);
            GameData.ModLivesCount(1);

            StopAllCoroutines();
            _heartStartNode = transform.Find("content/Panel/BtnBuyOne/Heart1").gameObject;
            StartCoroutine(ShowGetLifeAnimation(1, _heartStartNode.transform.position));
        }
        else
        {
            ShopDialog.ShowDialog();
        }
    }

    public void OnClickClose()
    {
        Common.PlaySoundEffect("Common:button");
        // The dialog is hidden first; the branches below then read lives after any purchase made
        // here.
        Hide(null, true);

        if (GameManager.Instance.GetGamePlayMainUI().isActiveAndEnabled)
        {
            // After a failure, zero lives quits the level and any lives reset it.
            if (GameManager.IsFailed)
            {
                if (GameData.GetLivesCount() == 0)
                {
                    if (GameManager.Instance != null)
                    {
                        GameManager.Instance.QuitGame(false);
                    }
                }
                else if (GameData.GetLivesCount() != 0)
                {
                    GameManager.Instance.ResetAfterAddLife();
                }
            }
            else
            {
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


    }

    /// <summary>
    /// Opens the shop on top, leaving this dialog open.
    /// </summary>
    public void OnClickBuyGold()
    {
        ShopDialog.ShowDialog();
    }
}
