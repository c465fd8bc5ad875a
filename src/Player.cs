/*
 * Concrete player class in which every override only calls the PlayerBase version, so all behavior
 * comes from PlayerBase. These overrides are where this class alone could change clicking, idling,
 * moving and turning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Move and MoveTo each come in two overloads; the second adds a delay in seconds, which is passed
/// unchanged to the base method.
/// </summary>
public class Player : PlayerBase{
	

	public override void OnClick() {
		base.OnClick ();
	}
	public override void Bound(){
		base.Bound ();
	}
	public override List<RaycastResult> GetPointerOverUIObject() {
		return base.GetPointerOverUIObject ();
	}

	/// <summary>
	/// The EnemySpawn is handed to the base idle methods as received.
	/// </summary>
	public override void PlayerIdle(EnemySpawn _enemy_spawn) {
		base.PlayerIdle (_enemy_spawn);
	}
	protected override void PlayerIdleCompleted(EnemySpawn _enemy_spawn) {
		base.PlayerIdleCompleted (_enemy_spawn);
	}

	public override void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, Action onComplete) {
		base.Move (_pos_enemy, speed, moveType, onComplete);
	}
	public override void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, Action onComplete, float _delay) {
		base.Move (_pos_enemy, speed, moveType, onComplete, _delay);
	}

	protected override void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, Action oncompleted) {
		base.MoveTo (position_enemy, speed, moveType, oncompleted);
	}
	protected override void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, Action oncompleted, float _delay) {
		base.MoveTo (position_enemy, speed, moveType, oncompleted, _delay);
	}

	public override void CheckRotateMoveCompleted() {
		base.CheckRotateMoveCompleted ();
	}

	public override void CheckRotate(EnemyBase _enemy) {
		base.CheckRotate (_enemy);
	}

	public override void RotateRight() {
		base.RotateRight ();
	}
	public override void RotateLeft() {
		base.RotateLeft ();
	}


}
