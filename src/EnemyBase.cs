/*
 * Drives one food item on the play field. At Start it reads its turn and poison data by enemy
 * type, then begins an endless wander loop: it tweens its RectTransform to random points supplied
 * by its EnemySpawn and flips its sprite to face the way it moves. A pointer click raycasts every
 * UI element under the cursor and calls Click on each one tagged Enemy, so stacked items are taken
 * together. Click works once per item: it stops the wander tween, marks the item selected, turns
 * off further raycast hits, plays a bounce and queues the item on the CharacterControllers for the
 * player to eat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class EnemyBase : MonoBehaviour {

	[Header ("Property")]
	public float _kg_bonus;
	/// <summary>
	/// Poison percentages, chosen in Start from GameSystem's normal or special table according to
	/// the turn data's IsSpecialFood flag.
	/// </summary>
	public float[] per_Food_Poisoned;
	public UnityEngine.UI.Image _enemy_sprite;

	[Header ("Class Childs")]
	public CharacterControllers _charecterController;
	public PlayerBase _player;
	public EnemySpawn _enemySpawn;
	public EnemyTurn _enemyTurn;
	public EnemyType _enemyType;
	public bool isSelected = false;
	public bool isMoving = false;

	public GameResources.EnemyTurn _enemyTurnData;
	public EnemyAnimator enemyAnimator;
	/// <summary>
	/// True when the turn data starts the enemy facing left. RotateLeft and RotateRight use it to
	/// decide which facing is the unrotated sprite.
	/// </summary>
	public bool IsTurnLeftInitialize = true;



	/// <summary>
	/// Must run after _enemyType is set, because lst_enemyTurn is indexed by that type.
	/// EnemySpawn.SpawnEnemy sets the type right after Instantiate, before Start runs.
	/// </summary>
	protected virtual void Start(){
		_charecterController = FindObjectOfType<CharacterControllers> ();
		_player = _charecterController._player;
		_enemyTurnData = SystemManager.Instance._gameResources.lst_enemyTurn [(int)_enemyType];
		_enemyTurn = _enemyTurnData.isRight ? EnemyTurn.TURNRIGHT : EnemyTurn.TURNLEFT;
		IsTurnLeftInitialize = this._enemyTurn == EnemyTurn.TURNLEFT;
		per_Food_Poisoned = _enemyTurnData.IsSpecialFood == false ? GameSystem.Instance.per_Poisoned : GameSystem.Instance.per_Poisoned_special;
		EnemyWalk ();
	}

	//Set onClick_Enemy on GameObject_Raw
	public virtual void OnClicked(){
		List<RaycastResult> raycastResult = GetPointerOverUIObject ();
		List<EnemyBase> lst_Enemy = ConvertList<EnemyBase> (raycastResult, "Enemy");
		foreach (var enemy in lst_Enemy) {
			enemy.Click ();
		}
	}

	public virtual void Click() {
		// Cancels the wander tween on this object so the item stops where it was clicked. The
		// bounce tweens belong to the child sprite object, so this does not touch them.
		if (LeanTween.isTweening (gameObject)) {
			LeanTween.cancel (gameObject);
		}
		if (isSelected)
			return;
		isSelected = true;
		// With raycasting off, later OnClicked raycasts no longer find this item.
		GetComponent<UnityEngine.UI.Image> ().raycastTarget = false;
		Bound ();

		if (_charecterController != null && _player != null) {
			_charecterController._lst_Enemy_Target.Enqueue (this);
			// When the player is already moving, the item only waits in the queue.
			if (!_player.isMoving)
				_charecterController.PlayerEatEnemy ();
		}
	}

	public virtual void Bound() {
		// The first tween scales the sprite to 1.4 over 0.1 s. The second, delayed 0.1 s, brings
		// it back to 1, so the whole bounce lasts 0.2 s.
		float _time = 0.1f;
		float _scale_level = 1.4f;
		LeanTween.scale (_enemy_sprite.gameObject, new Vector3 (_scale_level, _scale_level, 1.0f), _time).setEase (LeanTweenType.linear);
		LeanTween.scale (_enemy_sprite.gameObject, Vector3.one, _time).setEase (LeanTweenType.linear).setDelay (_time);
	}

	public virtual List<RaycastResult> GetPointerOverUIObject() {
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
		return results;
	}
	public virtual List<T> ConvertList<T>(List<RaycastResult> lst_raycastResult, string _by_tag) {
		List<T> lst_Obj = new List<T> ();
		foreach (var result in lst_raycastResult) {
			// Results whose GameObject tag differs are dropped; the kept items stay in raycast
			// order.
			if (result.gameObject.tag.Equals (_by_tag)) {
				lst_Obj.Add (result.gameObject.GetComponent<T> ());
			}
		}
		return lst_Obj;
	}

	public virtual void EnemyWalk() {
		if (isSelected) {
			return;
		}
		if (isMoving == false) {
			isMoving = true;

			// The destination is a random point in the spawn panel's own rect, in anchored
			// coordinates.
			Vector3 _pos_enemy = _enemySpawn.RandomPosition (_enemySpawn.transform, true);

			if (this.GetComponent<RectTransform> ().anchoredPosition3D.x < _pos_enemy.x) {
				RotateRight ();
			} else {
				RotateLeft ();
			}

			// The speed argument is used as the tween duration, so each leg takes 10 s. The delay
			// is an integer of 1 or 2 seconds, because int Random.Range excludes 3. The callback
			// clears isMoving and walks again, so the loop ends only once isSelected is set.
			MoveTo (_pos_enemy, 10f, LeanTweenType.easeOutSine, () => {
				isMoving = false;
				EnemyWalkCompleted ();
			}, UnityEngine.Random.Range (1, 3));
		}
	}

	protected virtual void EnemyWalkCompleted() {
		EnemyWalk ();
	}

	public virtual void EnemyIdle() {
		
	}
	public virtual void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, Action onComplete) {
		MoveTo (_pos_enemy, speed, moveType, onComplete);
	}
	public virtual void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, Action onComplete, float _delay) {
		MoveTo (_pos_enemy, speed, moveType, onComplete, _delay);
	}

	public virtual void RotateLeft() {
		Vector3 _rotate = Vector3.zero;
		// Example: art that starts facing left (flag true) keeps zero rotation for left and turns
		// 180° about Y for right. Art that starts facing right swaps the two.
		if (!IsTurnLeftInitialize) {
			_rotate = new Vector3 (0.0f, 180.0f, 0.0f);
		}
		_enemy_sprite.transform.rotation = Quaternion.Euler (_rotate);
		this._enemyTurn = EnemyTurn.TURNLEFT;
	}
	public virtual void RotateRight() {
		Vector3 _rotate = new Vector3 (0.0f, 180.0f, 0.0f);
		if (!IsTurnLeftInitialize) {
			_rotate = Vector3.zero;
		}
		_enemy_sprite.transform.rotation = Quaternion.Euler (_rotate);
		this._enemyTurn = EnemyTurn.TURNRIGHT;
	}

	protected virtual void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted) {
		LeanTween.move (gameObject.GetComponent<RectTransform> (), position_enemy, speed).setEase (moveType).setOnComplete (()=>{
			if (oncompleted != null) {
				oncompleted ();
			}
		});
	}
	protected virtual void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted, float _delay) {
		LeanTween.move (gameObject.GetComponent<RectTransform> (), position_enemy, speed).setEase (moveType).setOnComplete (()=>{
			if (oncompleted != null) {
				oncompleted ();
			}
		}).setDelay(_delay);
	}
}
