/*
 * Keeps the game's saved progress in a lazily created singleton that survives scene loads, and
 * stores it as JSON in a file under persistentDataPath. Instance builds the object, fills
 * DataSources with defaults and runs the configuration loader. LoadData then replaces those
 * defaults with the saved copy and sets isSave. From then on, each setter of AdventureCount,
 * Level, Kg, Rank and PowerPoint writes the whole DataSources back through SaveData, and all of
 * them but Level also raise a static event.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class GameData : MonoBehaviour {
	#region Instance
	private static GameData ins = null;
	public static GameData Instance {
		get {
			if (ins == null) {
				ins = new GameObject ("GameData").AddComponent<GameData>();
				// ins is already set when Initialize runs, so any call to GameData.Instance made
				// during Initialize returns this object instead of creating a second one.
				ins.Initialize ();
				DontDestroyOnLoad (ins.gameObject);
			}
			return ins;
		}
	}
	#endregion

	#region Data
	[HeaderAttribute("Property")]
	public DataSources _dataSources;
	#endregion

	#region Events
	public static Action<float> OnIncreasePlayerKG;
	public static Action<int> OnIncreasePowerPoint;
	public static Action<int> OnIncreaseRank;
	public static Action OnMinusAdventureCount;
	public static Action onOverFlowPlayerWeight;

	public LoadDataConfiguration _loadDataConfiguration;
	public DataConfiguration _dataConfiguration;
	#endregion
	bool isInit = false;
	public bool IsInitialize_Game {
		get {
			// The stored flag is inverted: 0 or a missing key reads as true, so a first launch
			// reads true until the setter stores false as 1.
			isInit = PlayerPrefs.GetInt ("Init", 0) == 0;

			return isInit;
		}
		set {
			isInit = value;

			PlayerPrefs.SetInt ("Init", isInit ? 0 : 1);
			PlayerPrefs.Save ();
		}
	}

	private void Initialize()
	{
		_dataSources = new DataSources ();
		_dataSources.SetInfo ();

		_dataConfiguration = new DataConfiguration ();
		_loadDataConfiguration = new LoadDataConfiguration (this);
		_loadDataConfiguration.LoadDataInit ();
	}

	#region JSON Save Data
	public bool isSave = false;
	public float _current_kg = 0.1f;
	public void SaveData()
	{
		// Until LoadData has run, isSave is false and saves are skipped, so the defaults set
		// during Initialize do not overwrite the file.
		if (isSave) {
			string _data = Newtonsoft.Json.JsonConvert.SerializeObject (_dataSources);
			string path = Application.persistentDataPath + "/data";

			BinaryDataHelper.WriteBinaryData (path, _data);															 
		}
	}

	public void LoadData()
	{
		string path = Application.persistentDataPath + "/data";
		string _data = BinaryDataHelper.LoadFromBinaryToString (path);
		// A missing file gives an empty string, which deserializes to null, so the defaults from
		// SetInfo stay in place.
		DataSources _dataLoader = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSources> (_data);
		if (_dataLoader != null) {
			_dataSources = _dataLoader;
		}
		// isSave is set even when nothing was loaded, so the next change writes the file for the
		// first time.
		isSave = true;

	}

	public class DataSources
	{
						public DataSources()
						{
						}
						public void SetInfo()
						{
							// SetInfo replaces any existing lists and the dictionary, seeds the
							// three id lists with 1 and sets every rank counter to 1.
							Lst_NewFoodID = new List<int> ();
							Lst_NewAdventure = new List<int> ();
							Lst_SuddenSizeUnlock = new List<int> ();
							Lst_SuddenDeathCollection = new List<SuddenDeathCollection> ();
							Dic_PlayerRankDatas = new Dictionary<int, PlayerRankData>();

							if (!Lst_NewFoodID.Contains (1)) {
								Lst_NewFoodID.Add (1);
							}
							if (!Lst_NewAdventure.Contains (1)) {
								Lst_NewAdventure.Add (1);
							}
							if (!Lst_SuddenSizeUnlock.Contains (1)) {
								Lst_SuddenSizeUnlock.Add (1);
							}
							Rank_Enemy_Adventure = 1;
							Rank_Enemy_Poisoned = 1;
							Rank_Enemy_Poisoned_Special = 1;
							Rank_Player_Over_Touch = 1;
							Rank_Player_SharingCount = 1;
							Rank_Shake_SmartPhone = 1;
							Rank_Player_OverFlow_Weight = 1;
						}
		private int _adventureCount = 3;
		public int AdventureCount {
			get {
				return _adventureCount;
			}
			set {
				_adventureCount = value;
				// Kept within 0 to 3, so setting 5 stores 3 and -1 stores 0; the event fires on
				// any set, increases included.
				_adventureCount = Mathf.Clamp (_adventureCount, 0, 3);
				// Deserializing in LoadData also runs these setters and their events; on the first
				// load isSave is still false, so nothing is written then.
				ins.SaveData ();
				if (OnMinusAdventureCount != null) {
					OnMinusAdventureCount ();
				}
			}
		}

		private int _level = 1;
		public int Level {
			get {
				return _level;
			}
			set {
				_level = value;
				_level = Mathf.Clamp (_level, 0, 12);
				ins.SaveData ();
			}
		}

		private float _kg = 0.1f;
		public float Kg {
			get {
				return _kg;
			}
			set {
				_kg = value;
				if (OnIncreasePlayerKG != null) {
					OnIncreasePlayerKG (_kg);
				}
				ins.SaveData ();
				// The overflow event fires on every set at or above overFlowWeightTarget, not only
				// when the value first crosses it.
				if (_kg >= GameSystem.Instance.overFlowWeightTarget) {
					if (onOverFlowPlayerWeight != null) {
						onOverFlowPlayerWeight ();
					}
				}
			}
		}


		int rank = 1;
		public int Rank {
			get {
				return rank;
			}
			set {
				rank = value;
				ins.SaveData ();
				if (OnIncreaseRank != null) {
					OnIncreaseRank (rank);
				}
			}
		}



		private int _powerPoint = 100;
		public int PowerPoint {
			get {
				return _powerPoint;
			}
			set {
				_powerPoint = value;
				ins.SaveData ();
				if (OnIncreasePowerPoint != null) {
					OnIncreasePowerPoint (_powerPoint);
				}
			}
		}


		public List<int> Lst_NewFoodID;
		int _foodcount = 1;
		public int FoodCount {
			get {
				return _foodcount;
			}
			set {
				// Unlike the properties above, FoodCount and NewAdventure neither save nor raise
				// events.
				_foodcount = value;
			}
		}


		public List<int> Lst_NewAdventure;
		int _newAdventure = 1;
		public int NewAdventure {
			get {
				return _newAdventure;
			}
			set {
				_newAdventure = value;
			}
		}

		public int Rank_Enemy_Poisoned { set; get; }

		public int Rank_Enemy_Poisoned_Special { set; get; }

		public int Rank_Enemy_Adventure { set; get; }

		public int Rank_Player_Over_Touch { set; get; }

		public int Rank_Player_SharingCount { set; get; }

		public int Rank_Shake_SmartPhone { set; get; }

		public int Rank_Player_OverFlow_Weight { set; get; }

		public List<int> Lst_SuddenSizeUnlock;
		public List<SuddenDeathCollection> Lst_SuddenDeathCollection;

		public Dictionary<int , PlayerRankData> Dic_PlayerRankDatas;


	}

	public class SuddenDeathCollection
	{
		public SuddenDeathCollection()
		{
		}
		public int Id { set; get; }
		public EnemyDeathCollectionType enemyDeathCollectionType { set; get; }
		public float SuddenDeat_Survive_percentage { set; get; }

	}
	#endregion
}
