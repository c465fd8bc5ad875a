/*
 * Fills the rank row from the player's level data, using PlayerType as the description and DeathMP
 * as the bonus text.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemRankBonusDetail : ItemBonusDetailBase
{
    public Text _text_mp_bonus;

    public override void SetInfo(GameData _gameData, DataPlayerLevel _dataPlayerLevel, NewAdventureData _newAdventureData, SuddenDeathData _suddenDeathData)
    {
        base.SetInfo(_gameData, _dataPlayerLevel, _newAdventureData, _suddenDeathData);
        _description.text = _dataPlayerLevel.PlayerType;
        // For example, a DeathMP of 5 is shown as "+5 pt".
        _text_mp_bonus.text = "+"+_dataPlayerLevel.DeathMP + " pt";
    }

}
