/*
 * Base row of the bonus detail panel that holds the shared text and image references; its SetInfo
 * does nothing, so subclasses override it.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemBonusDetailBase : MonoBehaviour,IBonusDetailItem
{
    public Image _conten_item;

    public Text _title;

    public Text _description;

    public Text _from;

    public Text _to;

    public virtual void SetInfo(GameData _gameData,DataPlayerLevel _dataPlayerLevel, NewAdventureData _newAdventureData, SuddenDeathData _suddenDeathData)
    {
       

    }

}
