/*
 * Enemy type built on EnemyBase. Its only added behaviour is in OnClicked, which first closes the
 * information dialog if it is shown and then runs the base click handling. Every other override
 * forwards the same arguments to the base implementation, so movement, rotation, idle and UI
 * raycasting all come from EnemyBase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class Enemy : EnemyBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void OnClicked()
    {
        // The check means CloseDL is called only when the dialog is actually shown.
        if (SystemManager.Instance.dlInformation.IsShowInformated)
            SystemManager.Instance.dlInformation.CloseDL();

        base.OnClicked();
    }

    public override void Click()
    {
        base.Click();
    }

    public override List<RaycastResult> GetPointerOverUIObject()
    {
        return base.GetPointerOverUIObject();
    }

    public override void EnemyWalk()
    {
        base.EnemyWalk();
    }

    protected override void EnemyWalkCompleted()
    {
        base.EnemyWalkCompleted();
    }

    public override void EnemyIdle()
    {
        base.EnemyIdle();
    }

    public override void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, System.Action onComplete)
    {
        base.Move(_pos_enemy, speed, moveType, onComplete);
    }

    /// <summary>
    /// Delayed variant; it passes _delay through unchanged.
    /// </summary>
    public override void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, System.Action onComplete, float _delay)
    {
        base.Move(_pos_enemy, speed, moveType, onComplete, _delay);
    }

    protected override void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted)
    {
        base.MoveTo(position_enemy, speed, moveType, oncompleted);
    }

    protected override void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted, float _delay)
    {
        base.MoveTo(position_enemy, speed, moveType, oncompleted, _delay);
    }

    public override void RotateLeft()
    {
        base.RotateLeft();
    }

    public override void RotateRight()
    {
        base.RotateRight();
    }
}
