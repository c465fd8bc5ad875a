/*
 * Runs the player's chain of eating queued targets. PlayerEatEnemy dequeues a target into
 * temp_enemy and tweens the player to it. On arrival, DestroyEnemy scores the target and then
 * either removes it, or for poisoned food opens a warning window whose confirm callback removes
 * it. Unless enemy spawning is paused, a 0.35 s coroutine then eats the next target while the
 * queue has any, or calls the player's CheckRotateMoveCompleted once it is empty.
 * IsCheckFoodPoisoned must run before IsCheckSuddenDeathByFood, because it fills
 * percentage_eating_food, which the latter reads.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CharacterControllers : MonoBehaviour
{

	public SystemManager systemManager;

	public PlayerBase _player; //-- player
	public List<EnemyBase> _lst_Enemys; //-- enemys
	public EnemySpawn _enemySpawn; //-- spawn enemy

	public Queue<EnemyBase> _lst_Enemy_Target;
	public EnemyDeathCollection _enemyDeathCollection;

	//-- prepare variable
	public EnemyBase temp_enemy; //-- prepare temp enemy

	/// <summary>
	/// Poison chances per rank, copied from the current enemy by IsCheckFoodPoisoned; it stays
	/// unset until a non-NORMAL enemy has been checked.
	/// </summary>
	private float[] percentage_eating_food;

	void Awake()
	{
		_enemyDeathCollection = new EnemyDeathCollection();
		_player._charecterController = this;
		_lst_Enemy_Target = new Queue<EnemyBase>();
	}



	public void PlayerEatEnemy()
	{
		// Dequeue throws on an empty queue, so callers must make sure a target is queued;
		// WaitCheckAction checks Count before coming back here.
		temp_enemy = _lst_Enemy_Target.Dequeue();
		_player.CheckRotate(temp_enemy);

		Vector3 enemyPos = temp_enemy.transform.position;
		// Depth is forced to 0 so the player tweens on the 2D plane, whatever depth the enemy sits
		// at.
		enemyPos.z = 0f;

		_player.isMoving = true; 

		// A bonus spawn shortens the move from 0.18 s to 0.1 s, so eating runs faster during bonus
		// waves.
		float time_to_eat = 0.18f;
		if (_enemySpawn.isSpawningBonus) {
			time_to_eat = 0.1f;
		}
		else {
			time_to_eat = 0.18f;
		}

		_player.Move (enemyPos, time_to_eat, LeanTweenType.easeOutSine, 
			() => {
			DestroyEnemy();

			// While spawning is paused the chain stops after this eat, and no further target is
			// taken from the queue here.
			if(!GameSystem.Instance.IsPauseEnemySpawn){

				WaitCheckAction();
			}
		});
	}


	public void MoveCompleted()
	{
		PlayerEatEnemy ();
	}

	void WaitCheckAction()
	{
		// Waits 0.35 s between eats. The null check guards the queue, which is created in Awake.
		WaitAction (0.35f, () => {

			if(_lst_Enemy_Target != null)
			{

				if(_lst_Enemy_Target.Count > 0)
				{				
					MoveCompleted();
				}
				else{
					_player.CheckRotateMoveCompleted();
				}
			}
		});
	}



	//--- Wait Action 
	void WaitAction(float time, Action onAction)
	{
		StartCoroutine(IEWaitAction(time, onAction));
	}

	IEnumerator IEWaitAction(float time, Action onAction)
	{
		yield return new WaitForSeconds (time);

		if (onAction != null) {
			onAction ();
		}


	}

	public void DestroyEnemy()
	{

		if(temp_enemy!=null)
		{
			//----- new system score
			int rank_max = GameSystem.Instance.percentage_Food_Weight_Bonus.Length;
			// Clamps the rank to the bonus table. Rank 1 gives index 0, and with 5 entries Rank 7
			// gives 6 >= 5, so the last index, 4, is used.
			int index = GameData.Instance._dataSources.Rank - 1 >= rank_max ? rank_max - 1 : GameData.Instance._dataSources.Rank - 1;
			float bonus_kg = GameSystem.Instance.percentage_Food_Weight_Bonus[index];

			// Example: _kg_bonus 2 and bonus_kg 15 give 2 * 15 / 100 = 0.3, rounded to 2 places,
			// so 2.3 kg is shown and added to Kg.
			float new_weight_bonus = (temp_enemy._kg_bonus * bonus_kg) / 100;
			new_weight_bonus = Helper.Round(new_weight_bonus, 2);

			float last_weight_bonus = temp_enemy._kg_bonus + new_weight_bonus;

			systemManager._bonusTextAnimationController.SpawnText(temp_enemy, last_weight_bonus);

			GameData.Instance._dataSources.Kg += last_weight_bonus;

			_player._playerAnimation.animator = PlayerAnimationType.EAT;

			//--- function event eat poisoned food
			bool isPoisonedEat = IsCheckFoodPoisoned(temp_enemy);

			if(isPoisonedEat)
			{
				//--- sudden death check or not
				bool isSuddenDeath = IsCheckSuddenDeathByFood(temp_enemy);
				systemManager.windowUpLevelAndFoodWarning.ShowWindowPlayerUpLevel();
				// The sudden up-level sprite set is picked by Level - 1, so the list needs an
				// entry for each level.
				systemManager.windowUpLevelAndFoodWarning.dlPlayerUpLevel.SetInfo(systemManager._gameResources.lst_spriteSuddenUpLevel [GameData.Instance._dataSources.Level - 1]);

				// Only the first callback does anything. It flags the poisoning, records the death
				// collection with the saved per_from, shows the death text and removes the food.
				// The second callback is empty.
				systemManager.windowUpLevelAndFoodWarning.dlPlayerUpLevel.SetAction(isSuddenDeath, 
					()=>{ //true
						GameSystem.Instance.IsEnemyPoisoned = true;
						_enemyDeathCollection.CheckEnemyDeathCollection(temp_enemy,GameSystem.Instance.per_from);
						systemManager._dlAdventureEvent._dlEventReadText.EatingFoodDeath();
						DestroyEnemyFood();
					},
					()=>{ //false

					});

				
			}
			else
			{
				// Non-poisoned food checks win or lose before the food is removed.
				systemManager._gameController.CheckWinLose();
				DestroyEnemyFood();
			}
		}
	}
	
	public void DestroyEnemyFood()
	{
		audio_manager.Instance.EatFood();

		if (temp_enemy != null) {

			_enemySpawn.RemoveEnemy (temp_enemy);
			// The object is deactivated so it vanishes at once, since Unity's Destroy only takes
			// effect at the end of the frame.
			temp_enemy.gameObject.SetActive (false);
			Destroy (temp_enemy.gameObject);
		}

		// Clearing temp_enemy makes a later DestroyEnemy call do nothing instead of scoring the
		// same target again.
		temp_enemy = null;
	}
	
	
	/// <summary>
	/// --- Function Sudden Death Collection Check-----
	/// </summary>
	/// <returns><c>true</c>, SuddenDeath, <c>false</c> Null .</returns>
	private bool IsCheckSuddenDeathByFood(EnemyBase _enemy)
	{
		int result = 0;

		//-- get poisoned per from current rank and special food
		int rank = !_enemy._enemyTurnData.IsSpecialFood ? GameData.Instance._dataSources.Rank_Enemy_Poisoned : GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special;
		// A rank within the table uses entry rank - 1; a higher rank uses the last entry. Example:
		// with 4 entries, rank 6 reads index 3.
		float per_poisoned_from = rank <= percentage_eating_food.Length ? percentage_eating_food[rank - 1]
						: percentage_eating_food[percentage_eating_food.Length - 1];

		// Weights are the poison chance and its remainder to 100. A GetPercentage result of 1
		// counts as sudden death.
		float[] per = new float[] { per_poisoned_from, 100f - per_poisoned_from };
		result = Helper.GetPercentage (per);

		//-- save data from and to poisoned
		if (result == 1)
		{
			GameSystem.Instance.per_from = per_poisoned_from;
			// per_to is the entry after the current rank's. When rank reaches the table length it
			// wraps to index 0.
			GameSystem.Instance.per_to = GameSystem.Instance.current_per [rank >= percentage_eating_food.Length ? 0 : rank];
		}		

		return result == 1;
	}

	/// <summary>
	/// --- Function Check Player Eating Food Poisoned ------
	/// </summary>
	/// <returns><c>true</c>, eating food poisoned, <c>false</c>, normal food !.</returns>
	private bool IsCheckFoodPoisoned(EnemyBase _enemy)
	{

		//==================== NEW SYSTEM POISONED FOOD =======================
		if (_enemy._enemyType == EnemyType.NORMAL) { return false; }

		// Cached for IsCheckSuddenDeathByFood and also published on GameSystem as current_per.
		percentage_eating_food = _enemy.per_Food_Poisoned;

		GameSystem.Instance.current_per = percentage_eating_food;

		//-- get poisoned per from current rank and special food
		int result = 0;
		int rank = !_enemy._enemyTurnData.IsSpecialFood ? GameData.Instance._dataSources.Rank_Enemy_Poisoned : GameData.Instance._dataSources.Rank_Enemy_Poisoned_Special;
		float per_poisoned_from = rank <= percentage_eating_food.Length ? percentage_eating_food[rank - 1]
			: percentage_eating_food[percentage_eating_food.Length - 1];
		float[] per = new float[] { per_poisoned_from, 100f - per_poisoned_from };

		//-- rule new data base	
		if(GameData.Instance._dataSources.Rank <= 1)
		{
			//--- first eat food
			if(GameData.Instance._dataSources.Level > 1)
			{
				result = Helper.GetPercentage(per);
			}

		}
		else
		{
			result = Helper.GetPercentage(per);
		}

		return result == 1;
	}

	public void EnemyPauseMovement(bool isPause = true)
	{
			// isMoving is set to the value of isPause on every enemy in _lst_Enemys.
			foreach (var item in _lst_Enemys) {	
				if(isPause)
					item.isMoving = true;
				else
					item.isMoving = false;
			}
	}

	public void ClearEnemyFoodEvent()
	{
		_lst_Enemy_Target.Clear ();
		// Loops over a copy of the spawn list, so the loop does not depend on that list staying
		// the same while RemoveEnemy runs.
		foreach (EnemyBase _enemy in _enemySpawn._lst_enemys.ToList ()) {
			_enemySpawn.RemoveEnemy (_enemy);
			_enemy.gameObject.SetActive (false);
			Destroy (_enemy.gameObject);
		}
	}
}
