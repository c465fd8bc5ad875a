/*
 * Holds the game's static tables, read from JSON text assets. LoadDataConfiguration loads five
 * assets from Resources with Json.NET and replaces the matching collection on the given GameData's
 * _dataConfiguration. The other classes are row shapes, and the JSON keys must match their member
 * names as spelled, which Json.NET matches case-insensitively by default. LoadDataInit must run
 * before any table is read, and a missing asset or malformed JSON stops it with an exception.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json;

//---------------------------- Data Configuration ---------------------------//
public class DataConfiguration
{
	/// <summary>
	/// Json.NET turns the JSON object's string keys into int keys, so a key such as "3" becomes 3
	/// here.
	/// </summary>
	public Dictionary<int, DataPlayerLevel> Dic_DataPlayerLevel = new Dictionary<int, DataPlayerLevel>();

	public List<NewAdventureData> Lst_NewAdventureData = new List<NewAdventureData>();

	public List<NewFoodData> Lst_NewFoodData = new List<NewFoodData>();

	public List<FoodCountData> Lst_FoodCountData = new List<FoodCountData>();

	public List<SuddenDeathData> Lst_SuddenDeathData = new List<SuddenDeathData>();
}

//-------------------------------------------//
public class DataPlayerLevel
{
	public  int Level { get; set;}
	public  string PlayerType { get; set;}
	public string discription { get; set;}
	public int DeathMP { get; set;}
	public int FirstEvolutionMP { get; set; }
	public int SubsequentEvolutionMP { get; set; }

	public float StartWeight { get; set; }
	/// <summary>
	/// The JSON key has to use this spelling, since Json.NET binds by member name.
	/// </summary>
	public float WiegthTarget { get; set; }
}

//-------------------------------------------//
public class NewAdventureData
{
	public int Id { get; set; }
	public string AdventureName { get; set; }
	public string ShortDiscription { get; set; }
	public string Discription { get; set; }
	/// <summary>
	/// A public field rather than a property; Json.NET fills public fields as well.
	/// </summary>
	public List<string> AdventureDiscriptions;
	public float WeightBonus { get; set; }
	public int MPBonus { get; set; }
	public int MPUnlock { get; set; }

}

//-------------------------------------------//
public class NewFoodData
{
	public int Id { get; set; }
	public string FoodName { get; set; }
	public string Discription { get; set; }
	public float WeightBonus { get; set; }
	public int DeathMP { get; set; }
	public int MPUnlock { get; set; }
}

//-------------------------------------------//
public class FoodCountData
{
	public int Id { get; set; }
	public int Level { get; set; }
	public string LockText { get; set; }
	public string UnlockText { get; set; }
	public string GotitText { get; set; }
	public int MaxCount { get; set; }
	public int MPUnlock { get; set; }
}

//-------------------------------------------//
public class SuddenDeathData
{
	public int Id { get; set; }
	public string SuddenName { get; set; }
	public string Cause { get; set; }
	public string Discription { get; set; }
}

/// <summary>
/// Load data configuration.
/// </summary>
//-------------------------------------------//
public class LoadDataConfiguration
{
	GameData gameData;

	public LoadDataConfiguration (GameData _gameData)
	{
		gameData = _gameData;
	}

	/// <summary>
	/// Init Load All data From DataBase
	/// </summary>
	public void LoadDataInit()
	{
		// Each loader replaces its whole collection. If one throws, the loaders after it do not
		// run and their tables keep their earlier contents.
		LoadDataConfig ();
		LoadAdventureData ();
		LoadNewFoodData ();
		LoadFoodCountData ();
		LoadSuddenDeathData ();
	}

	/// <summary>
	/// If change new base level changed also player level goes grow up !!!!!
	/// </summary>
	void LoadDataConfig()
	{
		string str_data = LoadData("Data/DataPlayerLevel");

		// The JSON must be an object whose keys are numbers and whose values are level rows.
		gameData._dataConfiguration.Dic_DataPlayerLevel = JsonConvert.DeserializeObject<Dictionary<int, DataPlayerLevel>>(str_data);
	}

	void LoadAdventureData()
	{
		string str_data = LoadData("Data/NewAdventure");

		gameData._dataConfiguration.Lst_NewAdventureData = JsonConvert.DeserializeObject<List<NewAdventureData>>(str_data);
	}

	void LoadNewFoodData()
	{
		string str_data = LoadData("Data/NewFood");

		gameData._dataConfiguration.Lst_NewFoodData = JsonConvert.DeserializeObject<List<NewFoodData>>(str_data);
	}

	void LoadFoodCountData()
	{
		string str_data = LoadData("Data/FoodCount");

		gameData._dataConfiguration.Lst_FoodCountData = JsonConvert.DeserializeObject<List<FoodCountData>>(str_data);
	}

	void LoadSuddenDeathData()
	{
		string str_data = LoadData("Data/SuddenDeathCollection");

		gameData._dataConfiguration.Lst_SuddenDeathData = JsonConvert.DeserializeObject<List<SuddenDeathData>>(str_data);
	}

	/// <summary>
	/// ----- call data from data base
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="_path">Path.</param>
	private string LoadData(string _path)
	{
		// The path is relative to a Resources folder and has no extension. Resources.Load returns
		// null for a missing asset, which makes reading .text throw.
		return Resources.Load<TextAsset> (_path).text;
	}
}
