/*
 * Sizes and upgrades the player for its level. Start loads the DataPlayerLevel keyed by the
 * current level and sets the size. UpdatePlayer does the same for a level-up: it records the level
 * as unlocked, sets isMoving so the idle wander stops chaining, shows the indicator panel and
 * plays the flash, whose completion clears isMoving, clears the animation's isStop, plays the
 * level-up sound and raises OnUpdatePlayerComplete.
 */
using UnityEngine;

public class PlayerUpdate : MonoBehaviour
{
    public Vector2 _default_player_size;

    public Vector2 _default_player_sprite_size;
    public PlayerBase _player;

    public PlayerUpLevelAnimation _playerUpLevelAnimation;

    public static System.Action OnUpdatePlayerComplete;
 
    private void Start()
    {
       _player.dataPlayerLevel = GameData.Instance._dataConfiguration.Dic_DataPlayerLevel[GameData.Instance._dataSources.Level];
        SetPlayerLevel();
    }

    public void UpdatePlayer()
    {
        _player.isMoving = true;
        SystemManager.Instance._panel_indecator.gameObject.SetActive(true);
        this._player.dataPlayerLevel = GameData.Instance._dataConfiguration.Dic_DataPlayerLevel[GameData.Instance._dataSources.Level];
        // The Contains check keeps each level in the unlock list only once.
        if (GameData.Instance._dataSources.Lst_SuddenSizeUnlock.Contains(GameData.Instance._dataSources.Level)==false)
        {
            GameData.Instance._dataSources.Lst_SuddenSizeUnlock.Add(GameData.Instance._dataSources.Level);
        }
        PlayerUpdateUI();
        _playerUpLevelAnimation.Play(() =>
        {
            _player.isMoving = false;
            _player._playerAnimation.isStop = false;
            audio_manager.Instance.PlayerLevelUP();
            if(OnUpdatePlayerComplete != null)
            {
                OnUpdatePlayerComplete();
            }
        });

        
    }

    public void PlayerUpdateUI()
    {
        
        Sprite old = _player._player_sprite.sprite;
        // Player sprites are indexed by level minus one; the image is swapped by the flash
        // animation, not here.
        Sprite _new = SystemManager.Instance._gameResources.lst_player_sprite[GameData.Instance._dataSources.Level - 1];
        _playerUpLevelAnimation.SetInfo(old, _new);

        // Size grows by 10 per level above 1, capped at 70: level 4 adds 30, level 7 adds 60, and
        // level 8 or higher adds 70.
        Vector2 _size_target = GameData.Instance._dataSources.Level > 7 ? _default_player_size + new Vector2(10, 10) * 7 : _default_player_size + new Vector2(10, 10) * (GameData.Instance._dataSources.Level - 1);
        _player.GetComponent<RectTransform>().sizeDelta = _size_target;
    }

    /// <summary>
    /// The same sizing as PlayerUpdateUI, plus recentering the sprite, with no animation.
    /// </summary>
    public void SetPlayerLevel()
    {
        Vector2 _size_target = GameData.Instance._dataSources.Level > 7 ? _default_player_size + new Vector2(10, 10) * 7 : _default_player_size + new Vector2(10, 10) * (GameData.Instance._dataSources.Level - 1);
        _player.GetComponent<RectTransform>().sizeDelta = _size_target;
        _player._player_sprite.rectTransform.anchoredPosition3D = Vector3.zero;
    }
}
