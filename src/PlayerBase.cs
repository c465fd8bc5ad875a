/*
 * Player behaviour on a UI canvas. Start begins the jump animation, faces left, starts an idle
 * wander and starts a once-a-second coroutine that watches tap counts. A tap raycasts all UI under
 * the pointer, clicks every hit tagged "Enemy" and bounces the sprite with a LeanTween scale. The
 * idle wander moves to a random point from the enemy spawn after a 1.5 s delay and chains another
 * wander on arrival unless isMoving is set; CheckRotateMoveCompleted clears isMoving and restarts
 * it. Move tweens run on this object and scale tweens on the sprite, so cancelling one kind leaves
 * the other running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerBase : MonoBehaviour
{
    public DataPlayerLevel dataPlayerLevel;
    public PlayerUpdate _playerUpdate;
    public Image _player_sprite;
    public PlayerTurn _playerTurn;
    /// <summary>
    /// While true, the idle wander stops chaining after the move in progress.
    /// </summary>
    public bool isMoving;
    public bool isPlayerUpdate;
    [HideInInspector]
    public CharacterControllers _charecterController;
    /// <summary>
    /// Raised at most once per IERunTimeTouchCount run, when enough taps land within a window and
    /// the roll made at start came out as index 1.
    /// </summary>
    public static System.Action OnOverTouchCount;
    public PlayerAnimation _playerAnimation;
    public float percentage_death;

    /// <summary>
    /// Incremented by each OnClick and cleared when a 60-tick window ends or when the event fires.
    /// </summary>
    public int _touchCount = 0;

    public int _seconds = 0;
    /// <summary>
    /// True from BoundAddMoreWeight until its return tween completes, or until Bound cancels it.
    /// </summary>
    public bool isBounding;
    /// <summary>
    /// _charecterController must already be assigned, because PlayerIdle reads its enemy spawn.
    /// </summary>
    protected void Start()
    {

        _playerAnimation.animator = PlayerAnimationType.JUMP;
        _playerTurn = PlayerTurn.TURNLEFT;
        PlayerIdle(this._charecterController._enemySpawn);
        StartCoroutine(IERunTimeTouchCount());
    }


    public virtual void OnClick()
    {
        audio_manager.Instance.TapSE();
        _touchCount++;
        
        // Hits keep the raycast order, so enemies are clicked frontmost first.
        List<EnemyBase> lst_enemy = ConvertList<EnemyBase>(GetPointerOverUIObject(), "Enemy");

        foreach (EnemyBase _enemy in lst_enemy)
        {

            _enemy.Click();

        }

        Bound();


    }

    /// <summary>
    /// Same enemy clicks as OnClick, but without the sound, the tap count or the bounce.
    /// </summary>
    public virtual void OnSwap()
    {
        List<EnemyBase> lst_enemy = ConvertList<EnemyBase>(GetPointerOverUIObject(), "Enemy");

        foreach (EnemyBase _enemy in lst_enemy)
        {

            _enemy.Click();

        }
    }
    /// <summary>
    /// The chance is looked up once, from the over-touch rank, and the roll is made before the
    /// loop, so one outcome holds for the whole run of this coroutine.
    /// </summary>
    public virtual IEnumerator IERunTimeTouchCount()
    {
        float[] percentage_special_action = GameSystem.Instance.per_Special_action;

        int rank = GameData.Instance._dataSources.Rank_Player_Over_Touch;

        // A rank beyond the table uses the last entry; with table {10, 20, 30}, rank 2 gives 20
        // and rank 5 gives 30.
        float per = rank > percentage_special_action.Length ? percentage_special_action[percentage_special_action.Length-1] : percentage_special_action[rank-1];
        // The weights are per and 100 minus per, so a per of 30 gives {30, 70}.
        float[] pro = new float[] { per,100-per };
        int index = Helper.GetPercentage(pro);
        _seconds = 0;
        while (true)
        {
            _seconds += 1;
            // _seconds is incremented before this test, so taps are checked at ticks 1 to 59, and
            // tick 60 resets both counters.
            if (_seconds >= 0 && _seconds < 60)
            {
                if (_touchCount >= GameSystem.Instance.touchCountOnPlayer)
                {
                    // When the roll is index 0, the loop keeps counting and resetting but never
                    // fires; pro[0] is per itself, so a per of 30 sets percentage_death to 30.
                    if (index == 1)
                    {
                        percentage_death = pro[index - 1];
                        if (OnOverTouchCount != null)
                        {
                            OnOverTouchCount();
                        }
                        _touchCount = 0;
                        // The coroutine ends here, so no further over-touch check runs until it is
                        // started again.
                        break;
                    }
                }
            }
            else if (_seconds >= 60)
            {
                _touchCount = 0;
                _seconds = 0;
            }

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Cancelling the running tween and resetting scale first keeps rapid taps from compounding.
    /// A cancelled BoundAddMoreWeight never completes, so isBounding is cleared here.
    /// The sprite grows to 1.3 over 0.1 s, then springs back over 0.3 s starting at 0.09 s.
    /// </summary>
    public virtual void Bound()
    {
        if (LeanTween.isTweening(_player_sprite.gameObject))
        {
            LeanTween.cancel(_player_sprite.gameObject);
            isBounding = false;
        }
        _player_sprite.transform.localScale = Vector3.one;
        Vector3 scaletemp = Vector3.one + new Vector3(0.3f, 0.3f, 0);
        LeanTween.scale(_player_sprite.gameObject, scaletemp, 0.1f).setEase(LeanTweenType.linear);
        LeanTween.scale(_player_sprite.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutElastic).setDelay(0.09f);
    }

    /// <summary>
    /// A faster bounce than Bound: 0.06 s up to 1.3 and 0.06 s back down starting at 0.06 s, about
    /// 0.12 s in all.
    /// </summary>
    public virtual void BoundAddMoreWeight()
    {
        if (LeanTween.isTweening(_player_sprite.gameObject))
        {
            LeanTween.cancel(_player_sprite.gameObject);
        }
        isBounding = true;
        _player_sprite.transform.localScale = Vector3.one;
        Vector3 scaletemp = Vector3.one + new Vector3(0.3f, 0.3f, 0);
        // Estimated time lets both tweens run even while Time.timeScale is 0.
        LeanTween.scale(_player_sprite.gameObject, scaletemp, 0.06f).setEase(LeanTweenType.linear).setUseEstimatedTime(true);
        // Only this completion clears isBounding; a cancel by a later bounce skips it.
        LeanTween.scale(_player_sprite.gameObject, Vector3.one, 0.06f).setEase(LeanTweenType.linear).setOnComplete(() =>
        {
            isBounding = false;
            
        }).setDelay(0.06f).setUseEstimatedTime(true);
    }
    /// <summary>
    /// Raycasts the current mouse position through every raycaster of the current EventSystem,
    /// which must exist; results come back sorted frontmost first.
    /// </summary>
    public virtual List<RaycastResult> GetPointerOverUIObject()
    {

        PointerEventData eventPosition = new PointerEventData(EventSystem.current);
        eventPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventPosition, results);
        return results;
    }

    /// <summary>
    /// Keeps hits whose tag equals _by_tag exactly, then adds each one's component of type T in
    /// raycast order.
    /// </summary>
    public virtual List<T> ConvertList<T>(List<RaycastResult> lst_raycastResult, string _by_tag)
    {
        List<T> lst_temp = new List<T>();
        foreach (RaycastResult result in lst_raycastResult)
        {
            if (result.gameObject.tag.Equals(_by_tag))
            {
                lst_temp.Add(result.gameObject.GetComponent<T>());
            }

        }
        return lst_temp;
    }


    /// <summary>
    /// The speed argument goes to LeanTween as the tween's duration in seconds, so larger values
    /// move more slowly.
    /// </summary>
    public virtual void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, System.Action onComplete)
    {
        MoveTo(_pos_enemy, speed, moveType, onComplete);
    }

    public virtual void Move(Vector3 _pos_enemy, float speed, LeanTweenType moveType, System.Action onComplete, float _delay)
    {
        MoveTo(_pos_enemy, speed, moveType, onComplete, _delay);
    }



    /// <summary>
    /// Writes a random position from the spawn into player_target, reads its world position with z
    /// set to 0, and moves there over 17 s after a 1.5 s delay. Starting a new move cancels any
    /// move already in progress.
    /// </summary>
    public virtual void PlayerIdle(EnemySpawn _enemy_spawn)
    {
        _charecterController._enemySpawn.player_target.anchoredPosition3D = _enemy_spawn.RandomPosition(_enemy_spawn.transform, true);
        Vector3 _temp_pos = _charecterController._enemySpawn.player_target.position;
        _temp_pos.z = 0;
        // The start callback runs after the delay and faces the player toward the target: a target
        // to the right turns the sprite right.
        MoveTo(_temp_pos, 17, LeanTweenType.easeOutSine, () =>
        {
            if (transform.position.x < _temp_pos.x)
            {
                RotateRight();
            }
            else
            {
                RotateLeft();
            }
        }, () =>
        {
            PlayerIdleCompleted(_enemy_spawn);
        }, 1.5f);
    }

    /// <summary>
    /// Keeps the wander going from arrival to arrival until something sets isMoving.
    /// </summary>
    protected virtual void PlayerIdleCompleted(EnemySpawn _enemy_spawn)
    {
        if (!isMoving)
        {
            PlayerIdle(_enemy_spawn);
        }
    }
    public virtual void CheckRotate(EnemyBase _enemy)
    {
        if (_enemy == null)
        {
            return;
        }
        if (this.transform.position.x < _enemy.transform.position.x)
        {
            RotateRight();
        }
        else
        {
            RotateLeft();
        }
    }

    /// <summary>
    /// LeanTween.cancel on this object stops every tween on it, so only one move runs at a time.
    /// </summary>
    protected virtual void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted)
    {
        if (LeanTween.isTweening(this.gameObject))
        {
            LeanTween.cancel(this.gameObject);
        }

        LeanTween.move(this.gameObject, position_enemy, speed).setEase(moveType).setOnComplete(() =>
        {

            if (oncompleted != null)
                oncompleted();

        });
    }

    protected virtual void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action oncompleted, float _delay)
    {
        if (LeanTween.isTweening(this.gameObject))
        {
            LeanTween.cancel(this.gameObject);
        }
        LeanTween.move(this.gameObject, position_enemy, speed).setEase(moveType).setOnComplete(() =>
        {

            if (oncompleted != null)
                oncompleted();

        }).setDelay(_delay);
    }

    /// <summary>
    /// onStart fires when the delay has passed and the motion begins; the delay counts from this
    /// call.
    /// </summary>
    protected virtual void MoveTo(Vector3 position_enemy, float speed, LeanTweenType moveType, System.Action onStart, System.Action oncompleted, float _delay)
    {
        if (LeanTween.isTweening(this.gameObject))
        {
            LeanTween.cancel(this.gameObject);
        }
        LeanTween.move(this.gameObject, position_enemy, speed).setEase(moveType).setOnStart(() =>
        {
            if (onStart != null)
                onStart();
        }).setOnComplete(() =>
        {

            if (oncompleted != null)
                oncompleted();

        }).setDelay(_delay);
    }

    /// <summary>
    /// While enemy spawn is paused this returns early and leaves isMoving unchanged; otherwise it
    /// resyncs the sprite rotation to _playerTurn and restarts the wander.
    /// </summary>
    public virtual void CheckRotateMoveCompleted()
    {
        if (GameSystem.Instance.IsPauseEnemySpawn == true)
        {
            return;
        }
        isMoving = false;
        if (_playerTurn == PlayerTurn.TURNLEFT)
        {
            RotateLeft();
        }
        else if (_playerTurn == PlayerTurn.TURNRIGHT)
        {
            RotateRight();
        }
        PlayerIdle(this._charecterController._enemySpawn);
    }
    public virtual void RotateLeft()
    {
        _player_sprite.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        _playerTurn = PlayerTurn.TURNLEFT;
    }

    /// <summary>
    /// A 180° turn around Y mirrors the UI image; TURNLEFT is the unrotated orientation.
    /// </summary>
    public virtual void RotateRight()
    {
        _player_sprite.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        _playerTurn = PlayerTurn.TURNRIGHT;
    }
}
