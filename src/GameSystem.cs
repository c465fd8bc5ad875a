/*
 * Holds session flags, tuning tables and settings for the game in a lazily created singleton that
 * survives scene loads. Initialize builds the screenshot, share and timer helper objects as
 * children, creates the adventure timer and queues one hour for each missing adventure charge.
 * Sound, music and several counters are read from and written to PlayerPrefs on each access.
 * Reaching the SharingCount target raises onSharingDeath.
 */
using System;

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSystem : MonoBehaviour
{
	#region Instance
	private static GameSystem ins = null;

	public static GameSystem Instance
	{
		get
		{
			if (ins == null)
			{
				// Initialize runs after ins is set, so calls back into Instance during it return
				// this object.
				ins = new GameObject("GameSystem").AddComponent<GameSystem>();
				ins.Initialize();
				DontDestroyOnLoad(ins.gameObject);
			}
			return ins;
		}
	}

	#endregion

	#region Handler Play Event


	public VideoAdsStatus videoAdsStatus;
	public bool IsPauseEnemySpawn = false;

	public bool IsEnemyPoisoned = false;
	public bool IsNewGame = false;

	public bool IsPlayAdventure = false;


	public bool isPlaying = false;
	#region Property
	[HeaderAttribute("Property")]
	TimerManagger timerManager;
	public TimerPauseAndResume timerAdventure;
	#endregion

	#region Share

	public UnityScreenShot unityScreenShot;
	public NativeShare nativeShare;
	#endregion


	public TimeVideoAdsAvaraible timeVideoAdsAvaraible;
	public TimeSuddenBonus timeSuddenBonus;
	public TimerQuitGame timerQuitGame;
	bool isSound = true;
	bool isMusic = true;
	public int current_index_adventure = 0;

	public string timer_adventure_key = "timer_adventure";
	public int AdventureMaxCount = 10;
	public int EnemyBonusMaxCount = 30; // So lan kill enemy

	public float[] percentage_Food_Weight_Bonus = {
		0f,15f, 15f, 30f, 45f, 60f, 75f
	};

	int _food_bonus_count = 0;

	public int food_bonus_count
	{
		get{
			// The getter reloads from PlayerPrefs each time, and the setter doesn't call Save, so
			// the value reaches disk only at a later PlayerPrefs.Save or when Unity writes prefs
			// on quit.
			_food_bonus_count = PlayerPrefs.GetInt ("food_bonus_count",0);
			return _food_bonus_count;
		}
		set{
			_food_bonus_count = value;
			PlayerPrefs.SetInt ("food_bonus_count", _food_bonus_count);
		}
	}


	public float overFlowWeightTarget = 10000f;
	public int touchCountOnPlayer = 30;
	public int sharingCountTarget = 10;
	public float time_seconds_shake_phone = 3f;
	public float shake_phone_count_target = 10f;

	public int[] powerPoints_Bonus = {
		10, 30, 50, 80, 100, 140, 180, 200, 250
	};


	public float[] per_Adventure = {
		50f, 75f, 92f, 99f
	};

	public float[] per_Poisoned = {
		92f, 99.9f, 99.9f, 99.9f
	};

	public float[] per_Poisoned_special = {
		85f, 99.9f, 99.9f, 99.9f
	};

	public float[] per_Special_action = {
		0f, 100f, 100f, 100f
	};

	public float[] current_per;


	public static Action<int> onSharingDeath;

	public float per_from;
	public float per_to;

	public void ShowDialogQuit()
	{
		var _dialog = NativeDialog.DialogManager.Instance;
		_dialog.SetLabel ("OK", "Cancel", "Cancel");
		// OK quits the application; Cancel leaves the game as it is.
		_dialog.ShowSelectDialog ("YuSurvive", "Are you sure to Exit ?", (isok) => {
			if (isok) {
				Application.Quit ();
			}
		});
	}

	#endregion

	#region Initialize
	private void Initialize()
	{
		
		unityScreenShot = new GameObject ("UnityScreenShot").AddComponent<UnityScreenShot> ();
		unityScreenShot.transform.SetParent (transform);
		// NativeShare keeps this UnityScreenShot so that Share can attach the path of its latest
		// capture.
		nativeShare = new NativeShare (unityScreenShot);

		timerManager = new GameObject ("TimerManager").AddComponent<TimerManagger> ();
		timerManager.transform.SetParent (transform);
		// The timer must be created under timer_adventure_key before GetTimer below fetches it.
		timerManager.CreateTimer (timer_adventure_key);
		timerManager.AddListener ();


		timeSuddenBonus = new GameObject ("TimeSuddenBonus").AddComponent<TimeSuddenBonus> ();
		timeSuddenBonus.transform.SetParent (transform);


		timerQuitGame = new GameObject ("TimerQuitGame").AddComponent<TimerQuitGame> ();
		timerQuitGame.transform.SetParent (transform);

		timeVideoAdsAvaraible = new GameObject ("TimeVideoAdsAvaraible").AddComponent<TimeVideoAdsAvaraible> ();
		timeVideoAdsAvaraible.transform.SetParent (transform);

		timerAdventure = timerManager.GetTimer (timer_adventure_key);
		// SetTimeToAdventure reads GameData.Instance, so GameData is built here if it doesn't
		// exist yet.
		SetTimeToAdventure ();
		timerAdventure.timer_result_max = 3;
		current_per = per_Poisoned;
	}

	public int SharingCount {
		set {
			_sharingCount = value;
			// Fires on every set at or above the target, and passes the target rather than the
			// count.
			if (_sharingCount >= sharingCountTarget) {
				if (onSharingDeath != null) {
					onSharingDeath (sharingCountTarget);
				}
			}
		}
		get {
			return _sharingCount;
		}
	}

	#endregion

	#region SoundManager

	public bool IsSound {
		get {
			// A missing key means on; the value is stored as 1 for on and 0 for off, and Save is
			// called at once.
			isSound = PlayerPrefs.GetInt ("sound", 1) == 1;

			return isSound;
		}
		set {
			isSound = value;

			PlayerPrefs.SetInt ("sound", isSound ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public bool IsMusic {
		get {
			isMusic = PlayerPrefs.GetInt ("music", 1) == 1;

			return isMusic;
		}
		set {
			isMusic = value;

			PlayerPrefs.SetInt ("music", isMusic ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	#endregion

	#region Adventure

	public void SetTimeToAdventure()
	{
		timerAdventure.AddTime (GetArrayAdventure ());
	}

	double[] GetArrayAdventure()
	{
		float _hour = 3600f;
		// One hour for each charge below the cap of 3: a count of 1 gives two entries of 3600 s,
		// while a count of 3, or any value outside 0 to 3, gives none.
		switch (GameData.Instance._dataSources.AdventureCount) {
		case 0:
			return new double[]{_hour, _hour,_hour};

		case 1:
			return new double[]{_hour, _hour};
			
		case 2:
			return new double[]{_hour};

		case 3:
			return new double[]{};

		}
		return new double[]{ };
		
	}

	public int PlayAdventureCount
	{
		get{
			// Stored under "pdc" without an immediate Save, like food_bonus_count.
			_play_adventure_count = PlayerPrefs.GetInt ("pdc", 0);
			return _play_adventure_count;
		}
		set{
			_play_adventure_count = value;
			PlayerPrefs.SetInt ("pdc",_play_adventure_count);

		}
	}

	int _play_adventure_count = 0;
	int _sharingCount = 0;

	#endregion

}
