/*
 * Turns time spent away from the app into a food count. Losing focus saves the current time under
 * a PlayerPrefs key of its own, separate from the adventure timer's key. Regaining focus loads the
 * elapsed seconds and grants one food per _time_per_food_seconds. The count is capped at the bag
 * size configured for the current FoodCount level. The result is passed through the static
 * OnLoadTime event, with the flag set to true for focus loads.
 */
using System;
using UnityEngine;
public class TimerQuitGame : MonoBehaviour
{
    public TimeSaver timerSaver;
    public int _time_per_food_seconds = 10;
    public int food_Count = 0;
    public bool isFocus;
    public static Action<int, bool> OnLoadTime;
    private void Awake()
    {
        // Created in Awake, so SaveTime and LoadTime can only be called after Awake has run.
        timerSaver = new TimeSaver();
    }
    private void OnApplicationFocus(bool hasFocus)
    {
        isFocus = hasFocus;

        if (hasFocus)
        {

            LoadTime(true);
        }
        else
        {
            SaveTime();
        }

    }
    public void SaveTime()
    {
        timerSaver.Save();
    }
    public void LoadTime(bool isLoadOnPause = false)
    {
        timerSaver.Load();
        // Rounds down: 35 s away at 10 s per food gives 3.
        food_Count = (int)(timerSaver.Duration / _time_per_food_seconds);

        // FoodCount is used as a 1-based index, so it must be at least 1 and no larger than the
        // list's length.
        var max_bag = GameData.Instance._dataConfiguration.Lst_FoodCountData[GameData.Instance._dataSources.FoodCount - 1].MaxCount;
        food_Count = Mathf.Clamp(food_Count, 0, max_bag);

        if (OnLoadTime != null)
            OnLoadTime(food_Count, isLoadOnPause);
    }

    public class TimeSaver
    {
        private long savedTime;
        private long lastTime;
        private double duration;
        public string key = "time-saver-quit";

        public double Duration { get => duration; set => duration = value; }

        public void Save()
        {
            PlayerPrefs.SetString(key, DateTime.Now.Ticks.ToString());

        }
        public void DeleteKey()
        {
            PlayerPrefs.DeleteKey(key);
        }

        public void Load()
        {
            var time = DateTime.Now.Ticks;
            savedTime = long.Parse(PlayerPrefs.GetString(key, time.ToString()));
            lastTime = time;
            duration = new DateTime(lastTime).Subtract(new DateTime(savedTime)).TotalSeconds;
            duration = Math.Abs(duration);
        }
        public string GetTimeFormat()
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(Duration);
            return $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
        }
        public TimeSpan GetTimeSpan
        {
            get
            {
                return TimeSpan.FromSeconds(Duration);
            }
        }
        public TimeSpan GetTimeSpanByDuration(double _time_duration)
        {
            return TimeSpan.FromSeconds(_time_duration);
        }
        public string GetTimeFormat(double _seconds)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(_seconds);
            return $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
        }
    }
}
