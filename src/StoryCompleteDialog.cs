/*
 * Chapter-complete popup that shows the finished chapter's title and the icons of its six levels,
 * derived from GameManager.CurrentLevel. While open, it calls API.HideNewCrossHop every three
 * seconds' worth of frames. OK hides it and asks the main gameplay UI to show its cross promo.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryCompleteDialog : DialogBase
{
    private Image image1;
    private Image image2;
    private Image image3;
    private Image image4;
    private Image image5;
    private Image image6;
    private Text textStoryName;

    public static void ShowDialog()
    {
        var obj = Common.InstantiatePrefab("UI/Prefab/StoryCompleteDialog", GameObject.Find("Canvas"));
        var storyDialog = obj.GetComponent<StoryCompleteDialog>();
        storyDialog.Init();
        storyDialog.Show(null);
    }

    protected void Init()
    {
        textStoryName = transform.Find("content/Panel/textStoryName").GetComponent<Text>();

        // CurrentLevel must read "Level" followed by digits, or int.Parse throws. Chapters hold
        // six levels counted from 10000: Level10012 gives ceil(12 / 6) = chapter 2, and Level10007
        // gives ceil(7 / 6) = chapter 2 as well.
        int currentLevel = int.Parse(GameManager.CurrentLevel.Replace("Level", string.Empty));
        int chapterID = Mathf.CeilToInt((currentLevel - 10000) / 6f);
        StoryChapterTemplate storyChapter = StoryChapterTemplate.Tem(chapterID);
        // A missing chapter template leaves the prefab's title text unchanged.
        if (storyChapter != null)
        {
            textStoryName.text = storyChapter.titleTheme;
        }

        image1 = transform.Find("content/Panel/grid/1").GetComponent<Image>();
        // The six icons are the current level and the five before it, e.g. 10007 to 10012 for
        // Level10012, loaded by number from Resources.
        string path = "UI/Texture/LevelIcon/" + (currentLevel - 5);
        image1.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

        image2 = transform.Find("content/Panel/grid/2").GetComponent<Image>();
        path = "UI/Texture/LevelIcon/" + (currentLevel - 4);
        image2.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

        image3 = transform.Find("content/Panel/grid/3").GetComponent<Image>();
        path = "UI/Texture/LevelIcon/" + (currentLevel - 3);
        image3.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

        image4 = transform.Find("content/Panel/grid/4").GetComponent<Image>();
        path = "UI/Texture/LevelIcon/" + (currentLevel - 2);
        image4.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

        image5 = transform.Find("content/Panel/grid/5").GetComponent<Image>();
        path = "UI/Texture/LevelIcon/" + (currentLevel - 1);
        image5.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

        image6 = transform.Find("content/Panel/grid/6").GetComponent<Image>();
        path = "UI/Texture/LevelIcon/" + (currentLevel);
        image6.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
    }

    private void Update()
    {
        // With targetFrameRate 60, this is true every 180 frames.
        if (Time.frameCount % (Application.targetFrameRate * 3) == 0)
        {
            API.HideNewCrossHop();
        }
    }
    
    public void OnClickOk()
    {
        Common.PlaySoundEffect("Common:button");
        Hide(null);
        var gameMainUI = GameManager.Instance.GetGamePlayMainUI();
        if (gameMainUI != null)
        {
            gameMainUI.ShowCrossPromo();
        }
    }
}
