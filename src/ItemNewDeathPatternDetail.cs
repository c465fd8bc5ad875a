/*
 * Shows the food weight bonus for the player's rank and the next rank, both read from GameSystem's
 * bonus table. The row's content is hidden when no next entry exists or when the two values are
 * equal.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemNewDeathPatternDetail : ItemBonusDetailBase
{

    public override void SetInfo(GameData _gameData, DataPlayerLevel _dataPlayerLevel, NewAdventureData _newAdventureData, SuddenDeathData _suddenDeathData)
    {
        base.SetInfo(_gameData, _dataPlayerLevel, _newAdventureData, _suddenDeathData);
        float[] percentage_bonus = GameSystem.Instance.percentage_Food_Weight_Bonus;
        // Rank minus one is capped at the last index; with a 4-entry table, rank 2 gives index 1
        // and shows entries 1 to 2, while rank 6 gives index 3 and takes the hide branch.
        int _index = _gameData._dataSources.Rank - 1 >= percentage_bonus.Length ? percentage_bonus.Length - 1 : (_gameData._dataSources.Rank - 1);
        if(_index < percentage_bonus.Length - 1)
        {
            float from = percentage_bonus[_index];
            float to = percentage_bonus[_index + 1];
            // Equal neighbours mean no gain to show, so the row is hidden instead of reading "x%
            // to x%".
            if(from == to)
            {
                _conten_item.gameObject.SetActive(false);
            }
            else
            {
                _from.text = from.ToString() + "%";
                _to.text = to.ToString() + "%";
            }
        }
        else
        {
            _conten_item.gameObject.SetActive(false);
        }
    }
}
