/*
 * Listens to the static shake events while enabled and handles a finished shake. It writes the
 * time and count to _text. If the session took no longer than GameSystem.time_seconds_shake_phone,
 * it rolls against the special action chance for the player's shake rank and may trigger the shake
 * death; a slower session drops one wave per counted shake and clears the count. The overrides at
 * the end only call the base versions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShakePhoneEvent : ShakePhoneBase
{
    public Text _text;
    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Pairing the subscriptions in OnEnable and OnDisable keeps the static delegates from calling
    /// a disabled instance and from adding the handler twice.
    /// </summary>
    private void OnEnable()
    {
        onStartShake += OnStartShake;
        onEndShake += OnEndShake;
    }

    private void OnDisable()
    {
        onStartShake -= OnStartShake;
        onEndShake -= OnEndShake;
    }
    public void OnStartShake()
    {
        
    }
    public void OnEndShake(float time,int count)
    {
        _text.text = "Timer : " + time + "\n   count : " + count;
        // Uses the timer field, which holds the same value ShakeCheck passed as time.
        if(timer <= GameSystem.Instance.time_seconds_shake_phone)
        {
            // current_per is also read later for per_to, so it is set before the death path runs.
            GameSystem.Instance.current_per = GameSystem.Instance.per_Special_action;

            float[] percentage_special_action = GameSystem.Instance.current_per;
            int _rank = GameData.Instance._dataSources.Rank_Shake_SmartPhone;
            // A rank inside the table uses its own entry, and a rank past the end uses the last
            // one; with 3 entries, ranks 3 and 4 both use index 2.
            float per = _rank <= percentage_special_action.Length ? percentage_special_action[_rank-1] : percentage_special_action[percentage_special_action.Length-1];
            float[] percentage = new float[] { per, 100 - per };
            int _index = Helper.GetPercentage(percentage);
            if (_index == 1)
            {
                PlayerShakePhoneDeath(percentage_special_action,per);

            }
        }else{
            // For example, 8 shakes give 8 one-leaf waves over about 4 s.
            _dorpLeafControls.DropLeafAll(shakeCount, 1);
            shakeCount = 0;
        }
    }

    /// <summary>
    /// Order: the player's chance is recorded first, because the death collection check reads it
    /// from the player; tweens are paused, the death type is set and checked, and the eating death
    /// text runs before the rank is advanced.
    /// </summary>
    void PlayerShakePhoneDeath(float[] percentage_ ,float per)
    {
        _systemManager._charecterControllers._player.percentage_death = per;
        Debug.Log("PlayerShakePhoneDeath");
        _systemManager._footerEventButton.PauseAllLeanTween();
        _systemManager._charecterControllers._enemyDeathCollection._collection_enemy_type_death = EnemyDeathCollectionType.ENENT_ACTION_2;
        _systemManager._charecterControllers._enemyDeathCollection.CheckActionDeathCollection(_systemManager._charecterControllers._enemyDeathCollection._collection_enemy_type_death, _systemManager._charecterControllers._player.percentage_death);
        _systemManager._dlAdventureEvent._dlEventReadText.EatingFoodDeath();
        GameData.Instance._dataSources.Rank_Shake_SmartPhone += 1;
        // The rank wraps to 1 past the table end: with 3 entries, rank 3 becomes 4 and then 1.
        GameData.Instance._dataSources.Rank_Shake_SmartPhone = GameData.Instance._dataSources.Rank_Shake_SmartPhone > percentage_.Length ? 1 : GameData.Instance._dataSources.Rank_Shake_SmartPhone;
        GameSystem.Instance.per_from = _systemManager._charecterControllers._player.percentage_death;
        // per_from and per_to hold the chance before and after the rank change, and
        // ItemEnduranceUPDetail shows them.
        GameSystem.Instance.per_to = GameSystem.Instance.current_per[GameData.Instance._dataSources.Rank_Shake_SmartPhone - 1];
    }

    protected override void StartTimer()
    {
        base.StartTimer();
    }

    protected override void StopTimer()
    {
        base.StopTimer();
    }

    protected override void ShakeCheck()
    {
        base.ShakeCheck();
    }

    protected override IEnumerator IEStartTimer()
    {
        return base.IEStartTimer();
    }

    protected override void Update()
    {
        base.Update();
    }
}
