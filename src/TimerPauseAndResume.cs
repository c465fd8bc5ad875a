/*
 * Counts elapsed seconds toward a queue of target durations. The start time is stored in
 * PlayerPrefs through the nested TimeSaver, so time away from the app still counts. AddTime must
 * fill the queue before Initialize, which takes the first target, loads the elapsed seconds and
 * turns whole hours away into adventures. StartTimer then runs a coroutine that adds one to
 * Duration each real-time second and raises the static events. When a target is reached, the
 * coroutine either saves a fresh start for the next one or, if the queue is empty, deletes the
 * saved key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimerPauseAndResume : MonoBehaviour
{
    /// <summary>
    /// These events are static, so subscribers hear from every instance; OnTimer fires once for
    /// each counted second and passes the sending timer.
    /// </summary>
    public static System.Action<bool> OnGameApplicationFocus;
    public static System.Action<bool> OnGameApplicationPause;
    public static System.Action<TimerPauseAndResume> OnStartTimer;
    public static System.Action<TimerPauseAndResume> OnTimer;
    public static System.Action OnTimerFull;
    public static System.Action OnFullPerItem;

    public TimeSaver timeSaver = new TimeSaver();
    /// <summary>
    /// Null until AddTime runs; Initialize, IsFull, StartTimer and the coroutine all read Count, so
    /// AddTime must come first.
    /// </summary>
    public Queue<double> queue_timer_target_seconds;
    public double timer_target_seconds;
    public bool isTimerRunning;
    public TimeSpan timeSpan;
    public int timer_result_max;
    public bool isPaused;
    public double current_Timer_Seconds;
    public Coroutine _coroutine_timer;
    public bool isStopped;

    public void AddTime(double[] _time_targets)
    {
        queue_timer_target_seconds = new Queue<double>();

        foreach (var item in _time_targets)
        {
            queue_timer_target_seconds.Enqueue(item);
        }
    }
    public bool IsHasKey()
    {
        return PlayerPrefs.HasKey(timeSaver.key);
    }
    public string GetCurrentTimeFormat()
    {
        // Shows minutes and seconds only and drops hours, so 3725 s shows as 02:05.
        var timeSpan = TimeSpan.FromSeconds(current_Timer_Seconds);
        return $"{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
    }
    void OnApplicationFocus(bool hasFocus)
    {
        // isPaused is only set and reported here; the counting loop never reads it.
        isPaused = !hasFocus;

        if (OnGameApplicationFocus != null)
            OnGameApplicationFocus(isPaused);
    }
    void OnApplicationPause(bool pauseStatus)
    {
        isPaused = pauseStatus;
        if (OnGameApplicationPause != null)
            OnGameApplicationPause(isPaused);
    }

    public void Initialize()
    {
        timer_target_seconds = queue_timer_target_seconds.Count > 0 ? queue_timer_target_seconds.Dequeue() : 0;
        // With no saved key, Load takes now as the start, so Duration is 0.
        timeSaver.Load();

        if (!isTimerRunning)
        {
            var currentTime = System.TimeSpan.FromSeconds(timeSaver.Duration);
            // Each whole hour away grants one adventure and is taken out of Duration and out of
            // the saved start, so 9000 s away gives 2 adventures and leaves 1800 s.
            if ((int)currentTime.TotalHours > 0)
            {
                GameData.Instance._dataSources.AdventureCount += (int)currentTime.TotalHours;
                timeSaver.Duration -= ((int)currentTime.TotalHours * 60 * 60);
                timeSaver.SaveDuration();
            }
        }
    }
    /// <summary>
    /// Full only when no targets remain and the last target is within one second. Also refreshes
    /// current_Timer_Seconds as a side effect.
    /// </summary>
    bool IsFull()
    {
        var isFull = false;
        if (queue_timer_target_seconds.Count <= 0)
        {
            // With target 600 and Duration 599.5 the remainder is 0.5, so the timer counts as
            // full.
            current_Timer_Seconds = timer_target_seconds - timeSaver.Duration;

            if (current_Timer_Seconds <= 1)
            {
                isFull = true;
            }
        }
        else
        {
            isFull = false;
        }
        return isFull;
    }

    public void StartTimer()
    {
        // Must be cleared before the coroutine starts, or its first pass sees isStopped and exits
        // at once.
        isStopped = false;
        // At timer_result_max (3) or more adventures the timer is cleared and stopped, and OnTimerFull fires.
        // Below that it starts only if targets remain queued; an empty queue does nothing.
        if (GameData.Instance._dataSources.AdventureCount >= timer_result_max)
        {
            queue_timer_target_seconds = new Queue<double>();
            timeSaver.Duration = 0;
            current_Timer_Seconds = 0;
            timer_target_seconds = 0;
            StopTimer();

            if (OnTimerFull != null)
                OnTimerFull();
        }
        else if (queue_timer_target_seconds.Count > 0)
        {
            // Fires before isTimerRunning is set, so listeners still see it as false.
            if (OnStartTimer != null)
                OnStartTimer(this);

            isTimerRunning = true;
            _coroutine_timer = StartCoroutine(IEStartTimer());
        }
    }
    /// <summary>
    /// isStopped makes a running loop exit on its next pass, even when no coroutine handle is
    /// stored.
    /// </summary>
    public void StopTimer()
    {
        isTimerRunning = false;
        isStopped = true;
        if (_coroutine_timer != null)
            StopCoroutine(_coroutine_timer);
    }


    IEnumerator IEStartTimer()
    {
        while (true)
        {
            if (!isStopped)
            {

                // Counted before the first wait, so one second is added as soon as the timer
                // starts.
                timeSaver.Duration++;
                current_Timer_Seconds = timer_target_seconds - timeSaver.Duration;


                if (OnTimer != null)
                    OnTimer(this);


                // A remainder of 1 already counts as reached: with target 600, Duration 599 ends
                // it.
                if (current_Timer_Seconds <= 1)
                {

                    if (queue_timer_target_seconds.Count <= 0)
                    {
                        // Last target: both events fire while isTimerRunning is still true, then
                        // the timer stops and the key is deleted, so a later Load starts from
                        // zero.
                        if (OnTimerFull != null)
                            OnTimerFull();
                        if (OnFullPerItem != null)
                            OnFullPerItem();
                        StopTimer();
                        isTimerRunning = false;
                        timeSaver.DeleteKey();
                        Debug.Log("the end");
                        break;
                    }
                    else
                    {
                        // More targets queued: the timer stops before OnFullPerItem, so handlers
                        // see isTimerRunning false, and the saved start is reset to now.
                        StopTimer();
                        timeSaver.DeleteKey();
                        timeSaver.Save();
                        if (OnFullPerItem != null)
                            OnFullPerItem();
                        break;
                    }
                }



                // Waits in real time, so a timeScale of zero does not slow the count.
                yield return new WaitForSecondsRealtime(1);
            }
            else
            {
                yield return null;
                break;
            }
        }
    }
    /// <summary>
    /// Measures the seconds since a start time that is stored under key as DateTime.Now ticks.
    /// </summary>
    public class TimeSaver
    {
        private long savedTime;
        private long lastTime;
        private double duration;
        public string key = "time-saver";

        public double Duration { get => duration; set => duration = value; }

        public void Save()
        {
            PlayerPrefs.SetString(key, DateTime.Now.Ticks.ToString());
            Debug.Log("save time");
        }
        /// <summary>
        /// Saves the time Duration seconds before now as the start, so the next Load gives Duration again.
        /// </summary>
        public void SaveDuration()
        {
            PlayerPrefs.SetString(key, DateTime.Now.AddSeconds(-duration).Ticks.ToString());
        }
        public void DeleteKey()
        {
            PlayerPrefs.DeleteKey(key);
        }

        public void Load()
        {
            var time = DateTime.Now.Ticks;
            // A missing key defaults to now and gives 0; a stored value that is not a number makes
            // long.Parse throw.
            savedTime = long.Parse(PlayerPrefs.GetString(key, time.ToString()));
            lastTime = time;
            duration = new DateTime(lastTime).Subtract(new DateTime(savedTime)).TotalSeconds;
            // Taking the absolute value means a saved start later than now still gives positive
            // seconds.
            duration = Math.Abs(duration);
        }
        public string GetTimeFormat()
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(Duration);
            // Only the Hours field is shown, so whole days are dropped: 90000 s shows as 01:00:00.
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
