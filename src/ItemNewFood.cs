/*
 * One purchasable food row. SetInfo fills the sprite, name, cost, weight bonus and description,
 * then CheckUnlock shows the description for owned foods (Id in the saved list) and the cost
 * otherwise. OnClick opens the confirm panel when PowerPoint covers MPUnlock, and the purchase
 * panel otherwise. EventGet pays, adds the Id to the sorted owned list, saves and asks dlNewFood
 * to refresh the rows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ItemNewFood : MonoBehaviour
{
    public Image _profile;
    public Text _food_name;
    public Text _mp;
    public Text _weigth_bonus;
    public Text _discription_text;
    public RectTransform _event_rectransform;
    public RectTransform _event_purchase_recttransfrom;

    public NewFoodData newFoodData;
    public DLNewFood dlNewFood;

    public bool isSelected = false;
    public bool isShowEvent = false;
    #region FUNCTION_HANDLER
    public void OnClick()
    {
        if (isSelected || isShowEvent)
            return;

        if (GameData.Instance._dataSources.PowerPoint >= newFoodData.MPUnlock)
        {
            _event_rectransform.gameObject.SetActive(true);
            _event_purchase_recttransfrom.gameObject.SetActive(false);
        }
        else
        {
            _event_rectransform.gameObject.SetActive(false);
            _event_purchase_recttransfrom.gameObject.SetActive(true);
        }
    }

    public void EventCancel()
    {
        isShowEvent = false;

        _event_rectransform.gameObject.SetActive(false);
        _event_purchase_recttransfrom.gameObject.SetActive(false);
    }

    public void EventGet()
    {
        isShowEvent = false;

        _event_rectransform.gameObject.SetActive(false);

        GameData.Instance._dataSources.PowerPoint -= newFoodData.MPUnlock;

        // The Contains check keeps Ids unique, and OrderBy rebuilds the list in ascending order.
        if (!GameData.Instance._dataSources.Lst_NewFoodID.Contains(newFoodData.Id))
        {
            GameData.Instance._dataSources.Lst_NewFoodID.Add(newFoodData.Id);
            GameData.Instance._dataSources.Lst_NewFoodID = GameData.Instance._dataSources.Lst_NewFoodID.OrderBy(e => e).ToList();
        }

        // Saved before the refresh, so the rows are re-checked against the stored list.
        GameData.Instance.SaveData();
        dlNewFood.CheckUnlock();
        audio_manager.Instance.SystemSE();
    }

    public void EventPurchase()
    {
        isShowEvent = false;

        _event_rectransform.gameObject.SetActive(false);
        _event_purchase_recttransfrom.gameObject.SetActive(false);

        audio_manager.Instance.SystemSE();
    }
    #endregion

    public void SetInfo(NewFoodData _newFoodData)
    {
        newFoodData = _newFoodData;
        // Food sprites come from the enemy sprite list, indexed by Id - 1 (Id 1 uses index 0).
        _profile.sprite = SystemManager.Instance._gameResources.lst_enemy_sprite[newFoodData.Id - 1];
        _food_name.text = newFoodData.FoodName;
        _mp.text = newFoodData.MPUnlock.ToString() + "ゆ";
        _weigth_bonus.text = "+" + newFoodData.WeightBonus.ToString() + "kg";
        _discription_text.text = newFoodData.Discription;

        CheckUnlock();
    }

    public void CheckUnlock()
    {
        if (GameData.Instance._dataSources.Lst_NewFoodID.Contains(newFoodData.Id))
        {
            _mp.gameObject.SetActive(false);
            _mp.transform.parent.gameObject.SetActive(false);
            _discription_text.gameObject.SetActive(true);
            // An owned food sets isSelected, which makes OnClick ignore it.
            isSelected = true;
        }
        else
        {
            _mp.gameObject.SetActive(true);
            _mp.transform.parent.gameObject.SetActive(true);
            _discription_text.gameObject.SetActive(false);
            isSelected = false;
        }
    }
}
