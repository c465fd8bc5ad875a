/*
 * Runs the footer bar. It keeps the adventure timer started, listens to its static events, and
 * shows the remaining adventure count on a badge that hides at zero. It also opens and closes the
 * collection, power-up and adventure dialogs. Opening a dialog pauses the game by switching enemy
 * spawning off, stopping the player animation and setting Time.timeScale to 0; closing reverses
 * all three.
 */
using UnityEngine;

public class FooterEventButton : MonoBehaviour {

	public Transform _dialog_collecte;
	public Transform _dialog_PowerUp;
	public Transform _dialog_Adventure;
	public RectTransform panel_adventure_count;
	public UnityEngine.UI.Text text_adventure_count;

	private TimerPauseAndResume timerAdventure;

	void Awake() {
		// Subscribed in Awake and removed in OnDestroy, so they stay while the footer is disabled.
		TimerPauseAndResume.OnStartTimer += OnStartTimer;
		TimerPauseAndResume.OnTimer += OnTimer;
		TimerPauseAndResume.OnTimerFull += OnTimerFull;
		TimerPauseAndResume.OnFullPerItem += OnFullPerItem;

		//Timer
		timerAdventure = GameSystem.Instance.timerAdventure;
		// The time is set before the timer starts. StartTimer runs only if the shared timer is not
		// already running, so creating the footer again does not restart it.
		GameSystem.Instance.SetTimeToAdventure ();
		if (timerAdventure.isTimerRunning == false)
			timerAdventure.StartTimer ();
	}
		
	void OnEnable(){
		// This subscription follows enable and disable, unlike the timer events. Refreshing the
		// badge here picks up any change missed while the footer was disabled.
		GameData.OnMinusAdventureCount += OnMinusAdventureCount;
		if (GameData.Instance._dataSources.AdventureCount > 0) {
			text_adventure_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
			panel_adventure_count.gameObject.SetActive (true);
		} else {
			panel_adventure_count.gameObject.SetActive (false);
			text_adventure_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
		}
	}

	void OnDisable(){
		GameData.OnMinusAdventureCount -= OnMinusAdventureCount;
	}

	void OnDestroy(){
		TimerPauseAndResume.OnStartTimer -= OnStartTimer;
		TimerPauseAndResume.OnTimer -= OnTimer;
		TimerPauseAndResume.OnTimerFull -= OnTimerFull;
		TimerPauseAndResume.OnFullPerItem -= OnFullPerItem;
	}

	void OnStartTimer(TimerPauseAndResume _timer){
		// Reacts only when the sending timer is the adventure timer.
		if (_timer.timeSaver.key == GameSystem.Instance.timer_adventure_key) {

			timerAdventure.Initialize ();
		}
	}
	void OnTimer(TimerPauseAndResume _timer){
		if (timerAdventure.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
		}
	}
	void OnTimerFull(){
		if (timerAdventure.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
		}
	}
	void OnFullPerItem(){
		if (timerAdventure.timeSaver.key == GameSystem.Instance.timer_adventure_key) {
			// Updates only the text; the badge's visibility changes only in OnEnable and
			// OnMinusAdventureCount.
			text_adventure_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
		}
	}
	void OnMinusAdventureCount(){
		if (GameData.Instance._dataSources.AdventureCount > 0) {
			text_adventure_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
			panel_adventure_count.gameObject.SetActive (true);
		} else {
			panel_adventure_count.gameObject.SetActive (false);
			text_adventure_count.text = GameData.Instance._dataSources.AdventureCount.ToString();
		}
	}

	public void ClickOnCollection(){
		audio_manager.Instance.SystemSE ();
		PauseAllLeanTween ();
		_dialog_collecte.gameObject.SetActive (true);
	}
	public void CloseDialogCollecte(){
		ResumeAllLeanTween ();
		_dialog_collecte.gameObject.SetActive (false);
	}

	public void ClickOnPowerUp(){
		audio_manager.Instance.SystemSE ();
		PauseAllLeanTween ();
		_dialog_PowerUp.gameObject.SetActive (true);
	}
	public void CloseDialogPowerUp(){
		ResumeAllLeanTween ();
		_dialog_PowerUp.gameObject.SetActive (false);
	}

	public void ClickOnAdventure(){
		audio_manager.Instance.SystemSE ();
		PauseAllLeanTween ();
		_dialog_Adventure.gameObject.SetActive (true);
	}
	public void CloseDialogAdventure(){
		ResumeAllLeanTween ();
		_dialog_Adventure.gameObject.SetActive (false);
	}

	/// <summary>
	/// These settings are global, so closing any one dialog resumes everything.
	/// </summary>
	public void PauseAllLeanTween() {
		GameSystem.Instance.IsPauseEnemySpawn = true;
		SystemManager.Instance._charecterControllers._player._playerAnimation.StopAnimation ();
		// A timeScale of 0 also stalls the WaitForSeconds calls in EnemySpawn's coroutines, on top
		// of the IsPauseEnemySpawn flag.
		Time.timeScale = 0;
	}

	public void ResumeAllLeanTween() {
		GameSystem.Instance.IsPauseEnemySpawn = false;
		SystemManager.Instance._charecterControllers._player._playerAnimation.ResumeAnimation ();
		Time.timeScale = 1;
	}

}
