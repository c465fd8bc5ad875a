/*
 * Collection dialog that shows the player sprite for the current level (level 1 reads entry 0),
 * saves the quit timer on open and loads it back on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLCollection : MonoBehaviour
{
    [SerializeField] private Image _character_profile;

    private void OnEnable()
    {
        _character_profile.sprite = SystemManager.Instance._gameResources.lst_player_sprite[GameData.Instance._dataSources.Level - 1];
        GameSystem.Instance.timerQuitGame.SaveTime();
    }

    private void OnDisable()
    {
        GameSystem.Instance.timerQuitGame.LoadTime(false);
    }
}
