/*
 * Test harness for the adventure timer. In Awake it turns whole minutes of saved elapsed time into
 * adventures, subscribes to the timer events and starts the timer. Each regenerated item adds one
 * adventure, and pressing A spends one in the same way AdventureTimer.MinusAdventureCount does.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour {
	public TimerPauseAndResume time;
	public Text _text;
	public Text _text_1;
	private double current_s;

	void Awake() {
		time = GameSystem.Instance.timerAdventure;
		_text_1.text = GameData.Instance._dataSources.AdventureCount.ToString();
		TimerPauseAndResume.OnStartTimer += OnStartTimer;
		TimerPauseAndResume.OnTimer += OnTimer;
		TimerPauseAndResume.OnTimerFull += OnTimerFull;
		TimerPauseAndResume.OnFullPerItem += OnFullPerItem;
		Debug.Log("duration : " + time.timeSaver.Duration);

		// Each full minute elapsed adds one adventure, and the leftover seconds are kept, in
		// Duration and in the saved start. For example, 150 s adds 2 and keeps 30 s. Hours are
		// ignored by TimeSpan.Minutes.
		System.TimeSpan t = System.TimeSpan.FromSeconds(time.timeSaver.Duration);
		if(t.Minutes > 0) {
			GameData.Instance._dataSources.AdventureCount += t.Minutes;
			time.timeSaver.Duration = t.Seconds;
			time.timeSaver.SaveDuration();
		}

		Debug.Log("PlayerPrefs.HasKey(time.timeSaver.key) : " + time.IsHasKey());

		time.StartTimer();
	}

	void OnDestroy() {
		TimerPauseAndResume.OnStartTimer -= OnStartTimer;
		TimerPauseAndResume.OnTimer -= OnTimer;
		TimerPauseAndResume.OnTimerFull -= OnTimerFull;
		TimerPauseAndResume.OnFullPerItem -= OnFullPerItem;
	}

	void OnStartTimer(TimerPauseAndResume _timerPauseAndResume) {
		 // Initialize is called on every start event, whichever timer sent it.
		 time.Initialize();
		_text.text = _timerPauseAndResume.GetCurrentTimeFormat();
	}

	void OnTimer(TimerPauseAndResume _timePauseAndResume) {
			_text.text = _timePauseAndResume.GetCurrentTimeFormat();
	}
	void OnTimerFull() {
			_text.text = "Full";
	}

	public void OnFullPerItem() {
		// Unlike AdventureTimer, this handler raises the count itself instead of only showing it.
		GameData.Instance._dataSources.AdventureCount ++;
		_text_1.text = GameData.Instance._dataSources.AdventureCount.ToString();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.A)) {
			// At or above the cap no timer was counting, so a start time is saved before the count
			// drops.
			if(GameData.Instance._dataSources.AdventureCount >= time.timer_result_max) {
				time.timeSaver.Save();
			}
			GameData.Instance._dataSources.AdventureCount --;
			_text_1.text = GameData.Instance._dataSources.AdventureCount.ToString();
			GameSystem.Instance.SetTimeToAdventure();

			// A running timer takes its next target from the queue that SetTimeToAdventure fills;
			// otherwise a new run starts.
			if(time.isTimerRunning) {
				time.timer_target_seconds = GameSystem.Instance.timerAdventure.queue_timer_target_seconds.Dequeue();
			}else {
				time.StartTimer();
			}
		}
	}
}
