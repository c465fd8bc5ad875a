/*
 * Creates and tracks the food items on the play field, topping them up toward the cap set for the
 * current FoodCount level. Awake spawns the opening batch for one of three cases: the tutorial
 * first run, a new game, or a resume that restores saved leftovers plus items earned by elapsed
 * time. It then starts a coroutine that refills the field in small random batches. Losing focus
 * saves the current count, and regaining it spawns more by time. SpawnEnemy fills in each item's
 * type, sprite, weight bonus and animation from GameData, and every cap check reads _lst_enemys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawn : MonoBehaviour {
	public SystemManager systemManager;
	[SerializeField]
	private GameObject _enemy;
	public Transform _parent;
	public List<EnemyBase> _lst_enemys;
	public RectTransform player_target;
	public EnemySpawnPercentage _enemySpawnPercentage;
	public bool IsEnemyBonus;

	public List<EnemySpriteAnimation> lst_Enemy_Sprite_Animator;
	public static Action OnBonusTimeComplete;

	public bool isSpawningBonus = false;

	[Serializable]
	public class EnemySpriteAnimation {
		public List<Sprite> lst_sprite_animator;
	}

	/// <summary>
	/// Size of the spawn rectangle that RandomPointInPanel uses when isParent is false.
	/// </summary>
	public Vector2 areaSize = new Vector2(1, 1);

	void Awake () {
		// Plain assignment replaces any handler already on TimerQuitGame.OnLoadTime.
		TimerQuitGame.OnLoadTime = OnLoadTimeQuitGame;

		// FoodCount is a 1-based level, so level 1 reads entry 0 of Lst_FoodCountData.
		int foodCount_total = GameData.Instance._dataConfiguration.Lst_FoodCountData [GameData.Instance._dataSources.FoodCount-1].MaxCount;
		_lst_enemys = new List<EnemyBase>();
		_enemySpawnPercentage = new EnemySpawnPercentage (this);
		if (GameData.Instance.IsInitialize_Game ) {
			SpawnEnemy(foodCount_total);
			// After 0.5 s the tutorial is shown and the first-run flag cleared. Until then,
			// SpawnEnemy keeps picking food index 0.
			SHRunService.Instance.WaittingForAction (0.5f, () => {
				systemManager.tutorialController.gameObject.SetActive (true);
				GameData.Instance.IsInitialize_Game = false;
			});
		}else if(GameSystem.Instance.IsNewGame) {
			SpawnEnemy(foodCount_total);
			GameSystem.Instance.IsNewGame = false;
		} else if(GameSystem.Instance.timerQuitGame.isFocus) {
			int food_Count = GameSystem.Instance.timerQuitGame.food_Count;
			// The list was just recreated empty, so this always takes the leftover count saved by
			// OnApplicationFocus.
			int food_bonus_count = _lst_enemys.Count <= 0 ? GameSystem.Instance.food_bonus_count : _lst_enemys.Count;
			// Example: with a cap of 10, 4 saved leftovers and 8 earned while away make 12, so
			// food_Count drops to 6 and 10 items spawn.
			if (food_Count+food_bonus_count > foodCount_total)
				food_Count = foodCount_total - food_bonus_count;
			Debug.Log ("food count : "+ food_Count);
			SpawnEnemy(food_Count + food_bonus_count);
			GameSystem.Instance.food_bonus_count = 0;
		}

		StartCoroutine (IESpawnEnemy ());

	}

	//アプリにフォーカスが戻ったら食べ物生成処理
	void OnApplicationFocus(bool isFocus){
		if (GameSystem.Instance.IsPauseEnemySpawn)
			return;
		if (isFocus) {
			SpawnFoodByTime ();
		}else{
			//食べ物DESTROY前に食べ物残数をSAVE
			GameSystem.Instance.food_bonus_count = _lst_enemys.Count;
		}
	}

	/// <summary>
	/// Calls with isLoadonPause set are ignored. The foodcount argument is not used;
	/// SpawnFoodByTime reads the count from timerQuitGame again.
	/// </summary>
	void OnLoadTimeQuitGame(int foodcount, bool isLoadonPause = false){
		if (isLoadonPause)
			return;
		SpawnFoodByTime ();
	}

	//食べ物の生成処理
	void SpawnFoodByTime(){
		int foodcount = GameSystem.Instance.timerQuitGame.food_Count;
		int food_total = GameData.Instance._dataConfiguration.Lst_FoodCountData [GameData.Instance._dataSources.FoodCount-1].MaxCount;
		// Clamps so that items on the field plus new ones reach at most the cap. For example, a
		// cap of 10 with 7 present spawns at most 3.
		if (foodcount+_lst_enemys.Count > food_total)
			foodcount = food_total - _lst_enemys.Count;
		SpawnEnemy (foodcount);
	}

	IEnumerator IESpawnEnemy() {
		while (true) {
			// Checked every frame. Regular spawning waits while spawning is paused or IsEnemyBonus
			// is set.
			if (!GameSystem.Instance.IsPauseEnemySpawn && !IsEnemyBonus) {
				int foodCount_total = GameData.Instance._dataConfiguration.Lst_FoodCountData [GameData.Instance._dataSources.FoodCount - 1].MaxCount;
				if (_lst_enemys.Count < foodCount_total) {
					// WaitForSeconds runs on scaled time, so this 6 to 9 s wait (int Random.Range
					// excludes 10) freezes while FooterEventButton holds Time.timeScale at 0.
					yield return new WaitForSeconds (UnityEngine.Random.Range (6, 10));
					// The free room is measured after the wait. Random.Range(1, max) excludes max,
					// so with 3 or more free slots it spawns 1 or 2 items.
					int max = (foodCount_total - _lst_enemys.Count) >= 3 ? 3 : (foodCount_total - _lst_enemys.Count);
					SpawnEnemy (UnityEngine.Random.Range (1, max));
				}
			}
			yield return null;
		}
	}

	public void SpawnBonus() {
		// isSpawningBonus stops a second bonus coroutine from starting while one is running.
		if (!isSpawningBonus && _lst_enemys.Count < GameSystem.Instance.EnemyBonusMaxCount) {
			StartCoroutine (IESpawnBonus(GameSystem.Instance.EnemyBonusMaxCount));
		}
	}

	IEnumerator IESpawnBonus(int count){
		isSpawningBonus = true;
		float time = 0.5f;
		for (int i = 0; i < count; i++) {
			// Each pass spawns from the room left under count, then waits 0.5 s. The loop runs
			// count times, however full the field is.
			int max = (count - _lst_enemys.Count) >= 3 ? 3 : (count - _lst_enemys.Count);
			SpawnEnemy (UnityEngine.Random.Range (1, max));
			yield return new WaitForSeconds (time);
		}
		IsEnemyBonus = false;
		isSpawningBonus = false;

		// Listeners are told only after both flags are cleared.
		if(OnBonusTimeComplete != null)
			OnBonusTimeComplete ();
	}

	public void SpawnEnemy(int _count){
		// Nothing is created while spawning is paused, including calls from Awake and the focus
		// handlers.
		if (!GameSystem.Instance.IsPauseEnemySpawn) {
			for (int i = 0; i < _count; i++) {

				//Instantiate food.
				GameObject _obj_enemy = GameObject.Instantiate (_enemy);
				_obj_enemy.transform.SetParent (_parent);
				// Resets the scale that SetParent adjusts to keep the object's world size.
				_obj_enemy.transform.localScale = Vector3.one;
				
				Enemy _enemy_data = _obj_enemy.GetComponent<Enemy> ();

				//ID of food.
				int _type = GameData.Instance.IsInitialize_Game ? 0 : _enemySpawnPercentage.GetEnemyType (GameData.Instance._dataSources.Lst_NewFoodID.Count);
				_type = GameData.Instance._dataSources.Lst_NewFoodID [_type];
				// Example: food Id 4 gives EnemyType 3 and reads Lst_NewFoodData entry 3. The
				// animation list is indexed by that same type.
				_enemy_data._enemyType = (EnemyType)(_type-1);

				//食べ物オブジェクトから情報抽出
				NewFoodData _foodData = GameData.Instance._dataConfiguration.Lst_NewFoodData [_type-1];
				_enemy_data._enemy_sprite.sprite = SystemManager.Instance._gameResources.lst_enemy_sprite [_foodData.Id-1];
				_enemy_data._kg_bonus = _foodData.WeightBonus;
				_enemy_data.enemyAnimator.lst_animation = lst_Enemy_Sprite_Animator [(int)_enemy_data._enemyType].lst_sprite_animator;

				_obj_enemy.SetActive (true);
				_enemy_data.enemyAnimator.Play();

				// The start point is random within this spawner's rect. The back-reference set
				// next lets the item's walk loop ask this spawner for more points.
				_obj_enemy.GetComponent<RectTransform> ().anchoredPosition3D = this.RandomPosition (transform);
				_obj_enemy.GetComponent<EnemyBase> ()._enemySpawn = this;
				_lst_enemys.Add (_obj_enemy.GetComponent<EnemyBase> ());
			}
		}
	}
		
	public void RemoveEnemy(EnemyBase _enemy_remove){
		if (_enemy_remove == null)
			return;
		// Removing an item frees a slot that IESpawnEnemy will later refill.
		_lst_enemys.Remove (_enemy_remove);
	}
	public void AddEnemy(EnemyBase _enemy_add){
		if (_enemy_add == null)
			return;
		_lst_enemys.Add (_enemy_add);
	}


	public Vector3 RandomPosition(Transform _transform, bool isParent = true) {
		return this.RandomPointInPanel (_transform.GetComponent<UnityEngine.UI.Image>(), isParent);
	}

	public Vector3 RandomPointInCircle(Transform _transform) {
		// The point lies in a sphere around the world position. For example, a localScale.x of 5
		// gives a radius of 2.
		float radius = _transform.localScale.x / 2.5f;
		Vector3 position = _transform.position;
		return UnityEngine.Random.insideUnitSphere * radius + position;
	}

	public Vector3 RandomPointInPanel(UnityEngine.UI.Image _image, bool isParent = true) {
		Vector2 _size_image = Vector2.zero;
		if (isParent) {
			_size_image = transform.GetComponent<RectTransform> ().sizeDelta;
		} else {
			_size_image = areaSize;
		}
		// Returns a point in a rectangle centred on the origin. For example, a sizeDelta of
		// 800×600 gives x in -400..400 and y in -300..300, with z fixed at 1.
		return new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f) *_size_image.x,UnityEngine.Random.Range(-0.5f, 0.5f) *_size_image.y, 1f);
	}

	public Vector3 RandomPointInBox(Vector3 center, Vector3 size) {
		// Each axis is offset by up to half of size on either side of center.
		return center + new Vector3(
			(UnityEngine.Random.value - 0.5f) * size.x,
			(UnityEngine.Random.value - 0.5f) * size.y,
			(UnityEngine.Random.value - 0.5f) * size.z
		);
	}
}
