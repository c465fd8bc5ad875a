/*
 * Adventure screen panel that shows how many adventures remain, the refill countdown, and which of
 * the go or refill buttons is visible. While enabled it listens to the static events of the shared
 * adventure timer and to the video-ad availability event, and it filters timer events by the
 * adventure key. MinusAdventureCount spends one adventure and then retargets or restarts the
 * timer, and PlayVideoAds starts a reward video for a refill.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdventureTimer : MonoBehaviour {

	public Text _adveture_count;
	public Text _text_recovery;
	public RectTransform _button_recorery;
	public RectTransform _button_go_adventure;
	TimerPauseAndResume timerPauseAndResume;

	public AdfurikunMovieRewardUtility adfurikunMovieRewardUtility;

	private void Awake() {
		adfurikunMovieRewardUtility = FindObjectOfType<AdfurikunMovieRewardUtility>();
		// The adventure timer is taken from the global game system once, so the event filters and
		// MinusAdventureCount both act on that same instance.
		timerPauseAndResume = GameSystem.Instance.timerAdventure;
	}
	void OnEnable() {
		GameSystem.Instance.timerQuitGame.SaveTime();
		GameSystem.Instance.IsPlayAdventure = true;
		TimerPauseAndResume.OnStartTimer += OnStartTimer;
		TimerPauseAndResume.OnTimer += OnTimer;
		TimerPauseAndResume.OnTimerFull += OnTimerFull;
		TimerPauseAndResume.OnFullPerItem += OnFullPerItem;
		TimeVideoAdsAvaraible.onVideoAdsAvaraible += OnVideoAdsAvaraible;
		ShowButtonAdventureRefill();

    	// When the count is already at timer_result_max no refill is pending, so the countdown
    	// shows zero.
    	if(GameData.Instance._dataSources.AdventureCount < timerPauseAndResume.timer_result_max) {
					_text_recovery.text =  GameSystem.Instance.timerAdventure.GetCurrentTimeFormat();
				}else{
					_text_recovery.text = "00:00";
				}
        CheckVideoAds();
	}

	public void ShowAdventureCount() {
		  _adveture_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
      ShowButtonAdventureRefill();
	}

	void OnDisable() {
        GameSystem.Instance.IsPlayAdventure = false;
		TimerPauseAndResume.OnStartTimer -= OnStartTimer;
		TimerPauseAndResume.OnTimer -= OnTimer;
		TimerPauseAndResume.OnTimerFull -= OnTimerFull;
		TimerPauseAndResume.OnFullPerItem -= OnFullPerItem;
		TimeVideoAdsAvaraible.onVideoAdsAvaraible -= OnVideoAdsAvaraible;
		GameSystem.Instance.timerQuitGame.LoadTime(false);
	}

	private void OnVideoAdsAvaraible(bool isAvaraible) {
		// The button appears only when adventures are used up, a video-ad time has already been
		// saved, and the event reports availability.
		if(GameData.Instance._dataSources.AdventureCount <= 0 && !GameSystem.Instance.timeVideoAdsAvaraible.IsNew() && isAvaraible){
			_button_recorery.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the refill button whenever the count is zero or less, whichever way IsNew answers, and
	/// hides it once adventures remain.
	/// </summary>
	void CheckVideoAds() {
      if(GameData.Instance._dataSources.AdventureCount <= 0) {
        if(GameSystem.Instance.timeVideoAdsAvaraible.IsNew() == false) {
          _button_recorery.gameObject.SetActive(true);
        }else {
          _button_recorery.gameObject.SetActive(true);
        }
      }else {
        _button_recorery.gameObject.SetActive(false);
      }
    }
	
	void ShowButtonAdventureRefill() {
		_adveture_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
		if(GameData.Instance._dataSources.AdventureCount > 0) {
			_button_go_adventure.gameObject.SetActive(true);
			_button_recorery.gameObject.SetActive(false);
		}else {
			_button_go_adventure.gameObject.SetActive(false);
			_button_recorery.gameObject.SetActive(true);
		}
	}

	void OnStartTimer(TimerPauseAndResume _timer) {
		if(GameData.Instance._dataSources.AdventureCount < timerPauseAndResume.timer_result_max) {
			// Only updates when the sending timer uses the adventure key, so other timers' events
			// are ignored.
			if(_timer.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
				_text_recovery.text = _timer.GetCurrentTimeFormat();
			}
		}else{
			_text_recovery.text = "00:00";
		}
	}

	void OnTimer(TimerPauseAndResume _timer) {
		if(_timer.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
			_text_recovery.text = _timer.GetCurrentTimeFormat();
		}
	}

	void OnTimerFull() {
		// This event carries no timer, so the key check is made on the adventure timer held by
		// this panel.
		if(timerPauseAndResume.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
			_text_recovery.text = "00:00";
		}
	}

	void OnFullPerItem() {
		if(timerPauseAndResume.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
			_adveture_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
		}
	}

	/// <summary>
	/// Nothing happens when no adventures are left or when the panel is not in adventure play.
	/// </summary>
	public void MinusAdventureCount(){
		if(GameData.Instance._dataSources.AdventureCount > 0 && GameSystem.Instance.IsPlayAdventure){
			// At or above the cap the timer was idle, so a fresh start time is saved before the
			// count drops below it; for a cap of 3, spending from 3 saves the current time and
			// leaves 2.
			if(GameData.Instance._dataSources.AdventureCount >= timerPauseAndResume.timer_result_max){
				timerPauseAndResume.timeSaver.Save();
			}
			GameData.Instance._dataSources.AdventureCount--;
			GameSystem.Instance.SetTimeToAdventure();

			// A running timer just takes its next target from the queue that SetTimeToAdventure
			// fills; an idle one is stopped and started again so that it begins counting.
			if(timerPauseAndResume.isTimerRunning){
				timerPauseAndResume.timer_target_seconds = GameSystem.Instance.timerAdventure.queue_timer_target_seconds.Dequeue();
			}else{
				timerPauseAndResume.StopTimer();
				timerPauseAndResume.StartTimer();
			}
		}
	}

	public void PlayVideoAds(){
		// The status tells the reward handling that this video came from the adventure window.
		// Saving the time and clearing isVideoAds restarts the 30-minute wait in
		// TimeVideoAdsAvaraible.
		GameSystem.Instance.videoAdsStatus = VideoAdsStatus.PLAY_ON_WINDOW_ADVENTURE;
		GameSystem.Instance.timeVideoAdsAvaraible.SaveTime();
		GameSystem.Instance.timeVideoAdsAvaraible.isVideoAds = false;
		adfurikunMovieRewardUtility.playMovieReward();
	}
	
}
