/*
 * Project asset holding sprite lists and per-turn enemy settings, edited in the Inspector. Header
 * attributes only group fields there. The nested [Serializable] classes let Unity save
 * list-of-list data, which it cannot serialize directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameResources : ScriptableObject {

	[Header("Background Sprite")]
	public List<Sprite> lst_background;
	public List<Sprite> lst_Adventure_bgs;

	[Header("Character Sprite (Player And Enemy)")]
	public List<Sprite> lst_player_sprite;
	public List<Sprite> lst_enemy_sprite;

	[Header("Character Sprite Up Level")]
	public List<SpriteSuddenUpLevel> lst_spriteSuddenUpLevel;

	[Header("Sprite Player Death and Success")]
	public List<SpriteDeathAndSuccess> lst_sprite_death_success;

	[Header("Configuration Enemy Turn")]
	public List<EnemyTurn> lst_enemyTurn;

	[Header("Sudden Death Collection")]
	public List<Sprite> Lst_sudden_death;

	[Header("Sprite Adventure Icon")]
	public List<Sprite> Lst_SpriteAdventureIcons;

	/// <summary>
	/// A wrapper class, because Unity does not serialize a List of Lists directly.
	/// </summary>
	[Serializable]
	public class SpriteSuddenUpLevel{
		public List<Sprite> lst_sprite;
	}

	[Serializable]
	public class SpriteDeathAndSuccess{
		public Sprite _sprite_death; //-- player death sprite
		public Sprite _sprite_success;	//-- end game or play success sprite ex. player grow up.
	}

	[Serializable]
	public class PlayerPoisonedFood{
		public List<Sprite> lst_Sprite;
	}

	[Serializable]
	public class EnemyTurn{
		public bool isRight;
		public bool IsSpecialFood;
	}
}
