/*
 * Tracks a life count capped at 25 that regains one life every LifeRefillTime seconds, using a
 * stored Unix-seconds timestamp for the next refill. Awake calls Init, which subscribes to
 * GameData's lives event and loads the current count. Each frame Update recomputes the countdown,
 * and that step also credits any refills whose times have already passed, such as while the game
 * was closed. GetFormatTime and GetNextLifeDate turn the same countdown into a clock string or a
 * UTC date.
 */
using UnityEngine;
using System;


public class LivesSystem : Singleton<LivesSystem>
{
    private bool isInitialized;
 
    public DateTime unixEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Ten minutes, so 600 seconds per refilled life.
    /// </summary>
    public readonly int LifeRefillTime = 10 * 60;

    private long time;
    private int hours;
    private long nextRefillCountdown; // Keeps the latest nextRefillCountdown from GetNextRefillCountdown

    private int _lives;   //体力数量
    public long WaitTime;

    public int MaxLives {
        get {
            return 25;
        }
    }
    public int Lives {
        get {
            return _lives;
        }
    }

    void Awake()
    {
        Init();
    }

    public void Init() {
        // Without this guard, a second Init call would subscribe OnLivesUpdate to the event again.
        if (isInitialized) return;
        isInitialized = true;

        GameData.OnLivesUpdate += OnLivesUpdate;  //订阅体力值更新的事件



        _lives = GameData.GetLivesCount();
        
    
    }

    /// <summary>
    /// 用于订阅事件的方法。如果体力被更改，会触发这个方法，响应这个更改。
    /// </summary>
    /// <param name="lives"></param>
    private void OnLivesUpdate(int lives) {
        // The count is read back from GameData, so the lives argument is not used.
        _lives = GameData.GetLivesCount();
    }

    void Update() {
        if (!isInitialized)
            return;

        // Prevent multiple calls per frame
        nextRefillCountdown = GetNextRefillCountdown();
    }

    /// <summary>
    /// 获得当前时间   1970年1月1日 0时0分0秒  到当前   的时间 单位秒
    /// </summary>
    /// <returns></returns>
    public long NowTimeSeconds()
    {
        // Whole seconds since the Unix epoch, the scale of the stored refill time it is compared
        // against.
        return (long)DateTime.UtcNow.Subtract(unixEpoch).TotalSeconds;
    }

    /// <summary>
    /// 获得倒计时
    /// </summary>
    /// <returns>倒计时Seconds</returns>
    public long GetNextRefillCountdown() {
        // At or above MaxLives no countdown runs and 0 is returned.
        if (_lives < LivesSystem.Instance.MaxLives) {
            //历史上次更新体力时间和当前时间做差，得到离下一次回复体力的时间
            long countdown = GameData.GetNextLifeRefillTime() - NowTimeSeconds();
            long nextLifeRefillTime = GameData.GetNextLifeRefillTime();
            int lives = GameData.GetLivesCount();
            //如果，下一次的回复体力时间小于0，即是过时。计算可以补充多少个。这段操作是为了离开游戏的体力恢复。
            int addCount = 0;
            // Example with 20 lives and a countdown of -1300: three passes give -700, -100, then
            // 500, add three lives and move the stored refill time forward by 1800 seconds.
            while (countdown <= 0 && lives < LivesSystem.Instance.MaxLives) {
                lives += 1;
                addCount += 1;
                countdown += LivesSystem.Instance.LifeRefillTime;//开始循环计算是否需要下一个体力刷新时间。比如下一个周期的刷新时间还是过时的，那么要继续刷新下一个周期时间
                nextLifeRefillTime += LivesSystem.Instance.LifeRefillTime;
            }
            // GameData is written only when at least one life was added.
            if (addCount != 0) {
                Debug.Log("一共恢复了 " + addCount + " 点能量");
                GameData.SetNextLifeRefillTime(nextLifeRefillTime);
                GameData.ModLivesCount(addCount);

                if (AddLifeDialog.Instance != null)
                {
                    AddLifeDialog.Instance.RefreshText();
                }
            }
            // A stored time further ahead is shown as at most one full period.
            if (countdown > LivesSystem.Instance.LifeRefillTime) {
                countdown = LivesSystem.Instance.LifeRefillTime;
            }
            return countdown;
        }


        return 0;
    }

    /// <summary>
    /// 从倒计时日期换算为 hh:mm:ss
    /// </summary>
    /// <returns></returns>
    public string GetFormatTime()
    {
        time = GetNextRefillCountdown();

        // Example: 4000 seconds gives 1 hour, (4000 - 3600) / 60 = 6 minutes and 40 seconds, so
        // "01:06:40"; 500 seconds gives "08:20".
        hours = Mathf.FloorToInt(time / 3600);
        if (hours >= 1)
        {
            return hours.ToString("00") + ":" +
                   ((time - (hours * 3600)) / 60).ToString("00") + ":" +
                   (time % 60).ToString("00");
        }
        else
        {
            return (time / 60).ToString("00") + ":" +
                   (time % 60).ToString("00");
        }
    }



    /// <summary>
    /// 获得下一次刷新体力的UTC时间 如果=你点击时候的时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetNextLifeDate()
    {
        if (GameData.GetLivesCount() == MaxLives)
        {
            return DateTime.UtcNow; 
        }

        long countdownSeconds = GetNextRefillCountdown();
        // Example: 500 seconds splits into 0 hours, 8 minutes and 20 seconds, which are added to
        // the current UTC time.
        int hour = Mathf.FloorToInt(countdownSeconds / 60 / 60);//换算为 时
        int minutes = (int)(countdownSeconds - hour * 60 * 60) / 60;//换算为分
        int seconds = (int)countdownSeconds % 60;//换算为秒

        TimeSpan timeSpan = new TimeSpan(hour, minutes, seconds);//生成时差
        return DateTime.UtcNow + timeSpan;//把时差套到现在的时间上面
    }


}
