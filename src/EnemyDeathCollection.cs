/*
 * Records sudden-death entries in GameData. Each Check method builds a SuddenDeathCollection with
 * an Id, an EnemyDeathCollectionType and a percentage, then bumps a related rank counter. The
 * entry is appended only if no stored entry already has that Id. All three methods keep the Id
 * equal to the enum index plus one, and every rank counter cycles through 1 to 4.
 */
using UnityEngine;

public class EnemyDeathCollection {

	public EnemyDeathCollectionType _collection_enemy_type_death;


	public void CheckEnemyDeathCollectionAdventure(NewAdventureData _adventureData, float survive_percentage) {
		GameData.SuddenDeathCollection _suddenDeathCollection = new GameData.SuddenDeathCollection ();
		int _id = _adventureData.Id;
		// Adventure Ids are 1-based while the enum is 0-based. For example, Id 3 maps to enum
		// index 2, and the stored Id stays 3.
		this._collection_enemy_type_death = (EnemyDeathCollectionType)(_id - 1);
		_suddenDeathCollection.Id = _id;
		_suddenDeathCollection.enemyDeathCollectionType = _collection_enemy_type_death;
		_suddenDeathCollection.SuddenDeat_Survive_percentage = survive_percentage;
		GameData.Instance._dataSources.Rank_Enemy_Adventure++;
		// Wraps the counter so it cycles 1, 2, 3, 4, 1: a value of 4 increments to 5 and is reset
		// to 1.
		GameData.Instance._dataSources.Rank_Enemy_Adventure = GameData.Instance._dataSources.Rank_Enemy_Adventure > 4 ? 1 : GameData.Instance._dataSources.Rank_Enemy_Adventure;
		// The counter above advances even when this Id is already recorded; only the append is
		// skipped.
		if (!IsContainItem (_suddenDeathCollection)) {
			GameData.Instance._dataSources.Lst_SuddenDeathCollection.Add (_suddenDeathCollection);
		}
	}

	public void CheckEnemyDeathCollection(EnemyBase _enemy, float survive_percentage) {
		GameData.SuddenDeathCollection _suddenDeathCollection = new GameData.SuddenDeathCollection ();
		// Enemy types are placed after AdventureMaxCount - 1 slots. For example, with
		// AdventureMaxCount 5 and enemy type 2, the index is 6 and the stored Id is 7.
		int _id = ((int)_enemy._enemyType + (GameSystem.Instance.AdventureMaxCount - 1));
		this._collection_enemy_type_death = (EnemyDeathCollectionType)_id;
		_suddenDeathCollection.Id = _id + 1;
		_suddenDeathCollection.enemyDeathCollectionType = _collection_enemy_type_death;
		_suddenDeathCollection.SuddenDeat_Survive_percentage = survive_percentage;

		// Special and normal foods keep separate rank counters, chosen by the same IsSpecialFood
		// flag that EnemyBase uses for its poison table.
		if (_enemy._enemyTurnData.IsSpecialFood) {
			GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special++;
			GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special = GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special > 4 ? 1 : GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special;
		}
		else {
			GameData.Instance._dataSources.Rank_Enemy_Poisoned++;
			GameData.Instance._dataSources.Rank_Enemy_Poisoned = GameData.Instance._dataSources.Rank_Enemy_Poisoned > 4 ? 1 : GameData.Instance._dataSources.Rank_Enemy_Poisoned;
		}

		if (!IsContainItem (_suddenDeathCollection)) {
			GameData.Instance._dataSources.Lst_SuddenDeathCollection.Add (_suddenDeathCollection);
		}
	}

	/// <summary>
	/// Here the enum value arrives directly, and CheckActionDeathType chooses which counter to
	/// bump.
	/// </summary>
	public void CheckActionDeathCollection(EnemyDeathCollectionType type, float per_death) {
		GameData.SuddenDeathCollection _suddenDeathCollection = new GameData.SuddenDeathCollection ();

		this._collection_enemy_type_death = type;
		_suddenDeathCollection.Id = (int)type + 1;
		_suddenDeathCollection.enemyDeathCollectionType = type;
		_suddenDeathCollection.SuddenDeat_Survive_percentage = per_death;

		//Record
		CheckActionDeathType (type);

		if (!IsContainItem (_suddenDeathCollection)) {
			GameData.Instance._dataSources.Lst_SuddenDeathCollection.Add (_suddenDeathCollection);
		}
	}

	/// <summary>
	/// Only the four ENENT_ACTION types change a counter; any other type leaves every counter
	/// unchanged.
	/// </summary>
	private void CheckActionDeathType(EnemyDeathCollectionType type) {
		GameData  data = GameData.Instance;
		//新たなオブジェクトに触れた回数
		if (type == EnemyDeathCollectionType.ENENT_ACTION_1) {
			data._dataSources.Rank_Player_Over_Touch++;
			data._dataSources.Rank_Player_Over_Touch = data._dataSources.Rank_Player_Over_Touch > 4 ? 1 : data._dataSources.Rank_Player_Over_Touch;
		}
		//スマートフォンをゆらした数
		else if (type == EnemyDeathCollectionType.ENENT_ACTION_2) {
			data._dataSources.Rank_Shake_SmartPhone++;
			data._dataSources.Rank_Shake_SmartPhone = data._dataSources.Rank_Shake_SmartPhone > 4 ? 1 : data._dataSources.Rank_Shake_SmartPhone;
		}
		//ゲーム内でシェアした回数
		else if (type == EnemyDeathCollectionType.ENENT_ACTION_3) {
			data._dataSources.Rank_Player_SharingCount++;
			data._dataSources.Rank_Player_SharingCount = data._dataSources.Rank_Player_SharingCount > 4 ? 1 : data._dataSources.Rank_Player_SharingCount;
		}
		//食べた重さがMaxになった
		else if (type == EnemyDeathCollectionType.ENENT_ACTION_4) {
			data._dataSources.Rank_Player_OverFlow_Weight++;
			data._dataSources.Rank_Player_OverFlow_Weight = data._dataSources.Rank_Player_OverFlow_Weight > 4 ? 1 : data._dataSources.Rank_Player_OverFlow_Weight;
		}
	}

	/// <summary>
	/// Scans the whole stored list and compares only Id. Since a match blocks the append, the first
	/// entry recorded for an Id is kept with its original percentage.
	/// </summary>
	public bool IsContainItem(GameData.SuddenDeathCollection _suddenDeathCollection) {
		bool isContain = false;
		foreach (GameData.SuddenDeathCollection item in GameData.Instance._dataSources.Lst_SuddenDeathCollection) {
			if (item.Id == _suddenDeathCollection.Id) {
				isContain = true;
			}
		}
		return isContain;
	}

}
