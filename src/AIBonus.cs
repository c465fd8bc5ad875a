/*
 * Runs a bonus character that walks across the screen when the sudden-bonus timer fires. OnEnable
 * lets the TimeSuddenBonus timer run and subscribes to its show event and to EnemySpawn's
 * bonus-complete event. OnShowSuddenBonus starts a looping sprite animation and a 15-second walk
 * tween. A click cancels the walk, restarts the timer and spawns a bonus enemy, then after 0.2 s
 * shows the bonus background and returns the character to its start. If the walk ends without a
 * click, the pending collect flag is cleared and the next appearance is pushed 5 minutes later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AIBonus : MonoBehaviour
{
    public BonusBackground _bonusBackground;
    public Sprite[] _sprites;
    public Image _AI_sprite;

    [SerializeField]
    EnemySpawn _enemySpawn;

    /// <summary>
    /// Handle of the running IEPlayEat coroutine. It is null when no animation plays, which lets
    /// StopAnimation be called from every path without stopping twice.
    /// </summary>
    Coroutine eatRoutine;

    public void OnClick()
    {
        //cancel tweening
        if (LeanTween.isTweening(this.gameObject))
        {
            // Cancelling the walk means its completion callback, which treats the bonus as missed
            // and adds 5 minutes, does not run after a successful click.
            LeanTween.cancel(this.gameObject);
        }

        //reset timer
        GameSystem.Instance.timeSuddenBonus.StartNewTimeBonus();

        //spawn bonus enemy
        _enemySpawn.IsEnemyBonus = true;
        _enemySpawn.SpawnBonus();

        //waiting
        WaitAction(0.2f, () =>
        {
            //show ai bonus enemy
            _bonusBackground.gameObject.SetActive(true);
            StopAnimation();

            //reset
            RectTransform _self = this.gameObject.GetComponent<RectTransform>();
            // x = 600 is the walk's start point, the mirror of the -600 target used in Walk.
            _self.anchoredPosition = new Vector2(600f, _self.anchoredPosition.y);
        });
    }

    void WaitAction(float time, System.Action onAction)
    {
        // The coroutine runs on this MonoBehaviour, so Unity drops the delayed action if this
        // object is deactivated before the delay ends.
        StartCoroutine(IEWait(time, onAction));
    }

    IEnumerator IEWait(float time, System.Action onAction)
    {
        yield return new WaitForSeconds(time);
        if (onAction != null)
            onAction();
    }

    private void OnEnable()
    {
        // Only while this component is enabled may the timer's Update fire show events. OnDisable
        // undoes both steps, so no handler stays attached to the static events.
        GameSystem.Instance.timeSuddenBonus.IsAllowRun = true;

        TimeSuddenBonus.onShowSuddenBonus += OnShowSuddenBonus;
        EnemySpawn.OnBonusTimeComplete += OnBonusTimeComplete;
    }

    private void OnDisable()
    {
        GameSystem.Instance.timeSuddenBonus.IsAllowRun = false;

        TimeSuddenBonus.onShowSuddenBonus -= OnShowSuddenBonus;
        EnemySpawn.OnBonusTimeComplete -= OnBonusTimeComplete;
    }

    void OnShowSuddenBonus()
    {
        StopAnimation();
        // StopAnimation runs first so that a repeated show event never leaves two coroutines
        // writing to the same Image.
        eatRoutine = StartCoroutine(IEPlayEat(_AI_sprite, _sprites));
        Walk();
    }

    void OnBonusTimeComplete()
    {
        _bonusBackground.gameObject.SetActive(false);
    }

    void StopAnimation()
    {
        if (eatRoutine != null)
        {
            StopCoroutine(eatRoutine);
            eatRoutine = null;
        }
    }

    /// <summary>
    /// Loops over the sprites forever at 0.15 s per frame, so 4 sprites make a 0.6 s cycle. With an
    /// empty array it yields one frame per pass instead of looping without ever yielding.
    /// </summary>
    IEnumerator IEPlayEat(Image _image, Sprite[] _sprite)
    {
        while (true)
        {
            for (int s = 0; s < _sprite.Length; s++)
            {
                _image.sprite = _sprite[s];
                yield return new WaitForSeconds(0.15f);
            }

            if (_sprite.Length == 0)
                yield return null;
        }
    }

    public void Walk()
    {
        RectTransform _self = this.gameObject.GetComponent<RectTransform>();

        // Moves linearly to x = -600 over 15 seconds at the y of the enemy spawner's
        // RectTransform, so the character walks at the spawner's height.
        LeanTween.move(_self, new Vector2(-600f, _enemySpawn.GetComponent<RectTransform>().anchoredPosition.y), 15).setEase(LeanTweenType.linear).setOnComplete(() =>
        {
            StopAnimation();

            _self.anchoredPosition = new Vector2(600f, _enemySpawn.GetComponent<RectTransform>().anchoredPosition.y);

            //acquisition bonus
            if (GameSystem.Instance.timeSuddenBonus.IsCollectBonus)
            {
                GameSystem.Instance.timeSuddenBonus.IsCollectBonus = false;
                GameSystem.Instance.timeSuddenBonus.minute_target += 5f;
            }
        });
    }
}
