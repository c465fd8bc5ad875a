/*
 * Stores the game, player-level, adventure and sudden-death data handed to SetInfo, and each time
 * this object is enabled passes the same four objects to every ItemBonusDetailBase in
 * lst_ItemBonusDetail so each row fills its own texts. Values given to SetInfo after enabling
 * reach the rows only at the next enable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLBonusDetail : MonoBehaviour
{
    [HideInInspector]
    public GameData _gameData;
    [HideInInspector]
    public DataPlayerLevel _dataPlayerLevel;

    [HideInInspector]
    public NewAdventureData _newAdventureData;

    [HideInInspector]
    public SuddenDeathData _suddenDeathData;


    public Text _title ;

    public List<ItemBonusDetailBase> lst_ItemBonusDetail;
 
    public void SetInfo(GameData gameData_,DataPlayerLevel dataPlayerLevel_,NewAdventureData newAdventureData_,SuddenDeathData suddenDeathData_)
    {
        _gameData = gameData_;
        _dataPlayerLevel = dataPlayerLevel_;
        _newAdventureData = newAdventureData_;
        _suddenDeathData = suddenDeathData_;
    }

    private void OnEnable()
    {
        SetItemInfo();
    }
    private void SetItemInfo()
    {
        // Rows are filled in list order, and each override decides for itself whether to show or
        // hide its content.
        foreach(ItemBonusDetailBase _item in lst_ItemBonusDetail)
        {
            _item.SetInfo(_gameData, _dataPlayerLevel, _newAdventureData, _suddenDeathData);
        }
    }
}
