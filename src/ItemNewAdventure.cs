/*
 * One purchasable adventure row. SetInfo fills the icon, name, cost, weight bonus and description,
 * then CheckUnlock shows the cost or the description depending on whether the Id is in the saved
 * owned list. OnClick opens the confirm or purchase panel by comparing PowerPoint with MPUnlock.
 * EventGet pays, makes this adventure the current one, records it in the sorted owned list,
 * refreshes the rows, resets the adventure enemy rank to 1 and saves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ItemNewAdventure : MonoBehaviour
{
    public Image _profile;
    public Text _food_name;
    public Text _mp;
    public Text _weigth_bonus;
    public Text _discription_text;
    public RectTransform _event_rectransform;
    public RectTransform _event_purchase_recttransfrom;

    public NewAdventureData newAdventure;
    public DLNewAdventure dlNewAdventure;

    public bool isSelected = false;
    public bool isShowEvent = false;
    #region FUNCTION_HANDLER
    public void OnClick()
    {
        if (isSelected || isShowEvent)
            return;

        if (GameData.Instance._dataSources.PowerPoint >= newAdventure.MPUnlock)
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

        GameData.Instance._dataSources.PowerPoint -= newAdventure.MPUnlock;

        // Buying always makes this the current adventure, even if its Id was already in the owned
        // list.
        GameData.Instance._dataSources.NewAdventure = newAdventure.Id;

        // The Contains check keeps Ids unique. The re-sort keeps them ascending, e.g. [1, 3] plus
        // 2 becomes [1, 2, 3].
        if (!GameData.Instance._dataSources.Lst_NewAdventure.Contains(newAdventure.Id))
        {
            GameData.Instance._dataSources.Lst_NewAdventure.Add(newAdventure.Id);
            GameData.Instance._dataSources.Lst_NewAdventure = GameData.Instance._dataSources.Lst_NewAdventure.OrderBy(e => e).ToList();
        }

        dlNewAdventure.CheckUnlock();

        //check new enemy in adventure
        GameData.Instance._dataSources.Rank_Enemy_Adventure = 1;
        GameData.Instance.SaveData();

        //play audio system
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

    public void SetInfo(NewAdventureData _newAdventure)
    {
        newAdventure = _newAdventure;
        // Ids are 1-based: Id 1 uses icon index 0.
        _profile.sprite = SystemManager.Instance._gameResources.Lst_SpriteAdventureIcons[newAdventure.Id - 1];
        _food_name.text = newAdventure.AdventureName;
        _mp.text = newAdventure.MPUnlock.ToString() + "ゆ";
        _weigth_bonus.text = "+" + newAdventure.WeightBonus.ToString() + "kg";
        _discription_text.text = newAdventure.ShortDiscription;

        CheckUnlock();
    }

    public void CheckUnlock()
    {
        if (GameData.Instance._dataSources.Lst_NewAdventure.Contains(newAdventure.Id))
        {
            _mp.gameObject.SetActive(false);
            // Hiding the parent removes the cost's container as well as its text.
            _mp.transform.parent.gameObject.SetActive(false);
            _discription_text.gameObject.SetActive(true);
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
