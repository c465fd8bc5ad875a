/*
 * Decides when the sudden bonus appears. A tick timestamp is kept in PlayerPrefs under
 * "foodbonus". Each frame Update measures the seconds since the loaded time and, while IsAllowRun
 * is set and spawning is not paused, fires onShowSuddenBonus once minute_target minutes pass, or
 * right away above level 1 if no timestamp was ever saved. IsCollectBonus, stored as
 * "IsCanCollect", is set when the event fires and blocks repeats until StartNewTimeBonus saves a
 * new timestamp and clears it.
 */
using UnityEngine;

public class TimeSuddenBonus : MonoBehaviour
{
    public System.TimeSpan timeSpan;
    /// <summary>
    /// With no saved key, LoadTime falls back to the current time, so the elapsed time starts near
    /// zero.
    /// </summary>
    double oldTime = 0;
    double nowTime;
    public double duration;

    public static System.Action onShowSuddenBonus;

    public bool IsAllowRun = false;
    bool isCollectBonus;

    public float minute_target = 1f;
    /// <summary>
    /// With one entry and index 0, the target after each reset is always 30 minutes.
    /// </summary>
    public float[] minutes = new float[1] { 30f };

    public bool IsCollectBonus
    {
        get
        {
            isCollectBonus = PlayerPrefs.GetInt("IsCanCollect", 0) == 1;
            return isCollectBonus;
        }
        set
        {
            isCollectBonus = value;
            PlayerPrefs.SetInt("IsCanCollect", (isCollectBonus) ? 1 : 0);
        }
    }

    void Start()
    {
        // Start clears the flag, so a pending collect left from a previous session does not block
        // the event.
        IsCollectBonus = false;
        LoadTime();

        GenerateTimeTarget();
    }

    void GenerateTimeTarget()
    {
        int _ran = 0;
        minute_target = minutes[_ran];
    }

    private void LoadTime()
    {
        oldTime = long.Parse(PlayerPrefs.GetString("foodbonus", System.DateTime.Now.Ticks.ToString()));
    }

    public bool IsHasKey()
    {
        return PlayerPrefs.HasKey("foodbonus");
    }

    public void SaveTime()
    {
        PlayerPrefs.SetString("foodbonus", System.DateTime.Now.Ticks.ToString());
    }

    void Update()
    {
        nowTime = System.DateTime.Now.Ticks;
        duration = new System.DateTime((long)nowTime).Subtract(new System.DateTime((long)oldTime)).TotalSeconds;
        // Taking the absolute value makes a saved time ahead of the clock count as elapsed too: 10
        // minutes ahead gives 600 seconds.
        duration = System.Math.Abs(duration);

        timeSpan = System.TimeSpan.FromSeconds(duration);

        if (IsAllowRun)
        {
            if (!GameSystem.Instance.timeSuddenBonus.IsHasKey())
            {
                if (!GameSystem.Instance.IsPauseEnemySpawn)
                    if (GameData.Instance._dataSources.Level > 1)
                        if (!IsCollectBonus)
                        {
                            OnShowSudden();
                        }
            }
            else
            {
                // With a 30-minute target and a timestamp saved 31 minutes ago, the event fires.
                if (timeSpan.TotalMinutes >= minute_target)
                {
                    if (!IsCollectBonus && !GameSystem.Instance.IsPauseEnemySpawn)
                    {
                        OnShowSudden();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Saving and then loading sets oldTime to the new timestamp, so elapsed time restarts from
    /// zero.
    /// </summary>
    public void StartNewTimeBonus()
    {
        //save new time bonus
        SaveTime();

        //load new time bonus
        LoadTime();

        //generate new time bonus
        GenerateTimeTarget();

        //reset flag
        IsCollectBonus = false;
    }

    //sent action to event
    void OnShowSudden()
    {
        // The flag is set before the handlers run, so later frames see it and do not fire the
        // event again.
        IsCollectBonus = true;
        if (onShowSuddenBonus != null)
            onShowSuddenBonus();
    }
}
