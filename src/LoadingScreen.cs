/*
 * Splash scene. Awake loads saved data once per app run, guarded by isPlaying, waits 3 seconds,
 * then opens StoryBoard on first launch or yuSurvive otherwise. Start plays or pauses the music
 * according to the sound setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {
	private GameData _gameData;
	private GameSystem _gameSystem;

	void Awake () {
		_gameData = GameData.Instance;
		_gameSystem = GameSystem.Instance;
		StartCoroutine (IELoading());
	}

	void Start() {
		if (GameSystem.Instance.IsSound) {
			audio_manager.Instance.Sound_Main_BGM();
		}else {
			audio_manager.Instance.PauseBGM();
			audio_manager.Instance.PauseVoice();
		}
	}

	IEnumerator IELoading (){
		if (!_gameSystem.isPlaying) {
			_gameData.LoadData ();
			_gameSystem.isPlaying = true;
		}
		yield return new WaitForSeconds (3);
		if (_gameData.IsInitialize_Game) {
			SceneManager.LoadScene ("StoryBoard");
		}else{
			SceneManager.LoadScene ("yuSurvive");
		}
	}

}
