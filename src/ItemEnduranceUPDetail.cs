/*
 * Fills the endurance row with GameSystem's per_from and per_to values shown as percentages, and
 * uses the sudden death entry's name as the description.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemEnduranceUPDetail : ItemBonusDetailBase
{
    public Text _per_from_text;
    public Text _per_to_text;
    
    public override void SetInfo(GameData _gameData, DataPlayerLevel _dataPlayerLevel, NewAdventureData _newAdventureData, SuddenDeathData _suddenDeathData)
    {
        base.SetInfo(_gameData, _dataPlayerLevel, _newAdventureData, _suddenDeathData);
        _per_from_text.text = GameSystem.Instance.per_from + "%";
        _per_to_text.text = GameSystem.Instance.per_to + "%";
        // Reads a member of _suddenDeathData, so a null entry here throws.
        _description.text = _suddenDeathData.SuddenName;
    }
}
