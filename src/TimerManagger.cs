/*
 * Adds one timer component per key to its own game object and responds to timer events with
 * adventure bookkeeping. CreateTimer must run before GetTimer, and GetTimer logs and returns null
 * for an unknown key. AddListener subscribes to static events, so these handlers respond to every
 * timer. Each time an item finishes, the adventure count rises and GameSystem.SetTimeToAdventure
 * runs. After that, a running adventure timer takes its next queued target, and a stopped one is
 * restarted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TimerManagger : MonoBehaviour
{
    Dictionary<string, TimerPauseAndResume> dic_TimerPauseAndResumes;

    public void CreateTimer(params string[] keys)
    {
        Initialize(keys);

    }
    public void AddListener()
    {
        TimerPauseAndResume.OnStartTimer += OnStartTimer;
        TimerPauseAndResume.OnTimer += OnTimer;
        TimerPauseAndResume.OnTimerFull += OnTimerFull;
        TimerPauseAndResume.OnFullPerItem += OnFullPerItem;
    }
    void OnStartTimer(TimerPauseAndResume _timer)
    {
    }
    void OnTimer(TimerPauseAndResume _timer)
    {
    }
    void OnTimerFull()
    {

    }
    void OnFullPerItem()
    {
        GameData.Instance._dataSources.AdventureCount++;
        GameSystem.Instance.SetTimeToAdventure();

        // apabila  timer sudah berjalan 
        if (GameSystem.Instance.timerAdventure.isTimerRunning)
        {
            // A running timer keeps counting and only switches to the next queued target; with an
            // empty queue it keeps its current target.
            if (GameSystem.Instance.timerAdventure.queue_timer_target_seconds.Count > 0)
            {
                GameSystem.Instance.timerAdventure.timer_target_seconds = GameSystem.Instance.timerAdventure.queue_timer_target_seconds.Dequeue();
            }
        }
        // mulai timer dari awal
        else
        {
            GameSystem.Instance.timerAdventure.StopTimer();
            GameSystem.Instance.timerAdventure.StartTimer();
        }
    }

    public TimerPauseAndResume GetTimer(string key)
    {
        TimerPauseAndResume timerPauseAndResume = null;

        if (dic_TimerPauseAndResumes.ContainsKey(key))
        {
            timerPauseAndResume = dic_TimerPauseAndResumes[key];
        }
        else
        {
            Debug.Log("not containKey on this dictionary");
        }
        return timerPauseAndResume;
    }
    void Initialize(string[] keys)
    {
        // A repeated key makes Add throw, but only after that key's component was already added.
        dic_TimerPauseAndResumes = new Dictionary<string, TimerPauseAndResume>();

        foreach (var item in keys)
        {
            TimerPauseAndResume timer = gameObject.AddComponent<TimerPauseAndResume>();
            timer.timeSaver.key = item;

            dic_TimerPauseAndResumes.Add(item, timer);
        }
    }
}
