/*
 * A sudden-death entry whose unlock state comes from the saved collection list. RefreshInfo looks
 * for a saved record with the same Id. With none, the entry shows the lock sprite, "??" and no
 * survival text. With a match, it shows the sprite at Id - 1 if in range, the name and the
 * survival percentage. Clicking an unlocked entry opens the detail panel for it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSuddenDeathCollection : MonoBehaviour
{
    public Image _profile;
    public Text _name_text;
    public Text _survival_text;
    public Sprite _image_locked;
    public string _discription;
    public SuddenDeathData suddenDeathData;

    public DLSuddenDeathDetail _dlSuddenDeathDetail;

    public bool isUnlocked;

    public void SetInfo(SuddenDeathData _suddenDeathData)
    {
        suddenDeathData = _suddenDeathData;
        RefreshInfo();
    }

    public void OnClick()
    {
        if (isUnlocked)
        {
            _dlSuddenDeathDetail.SetInfo(this);
        }
    }

    public void RefreshInfo()
    {
        GameResources _gameResources = SystemManager.Instance._gameResources;

        GameData.SuddenDeathCollection _suddenDeath = GetSuddenDataCollection(suddenDeathData);
        _discription = suddenDeathData.Discription;

        if (_suddenDeath == null)
        {
            _profile.sprite = _image_locked;
            _name_text.text = "??";
            _survival_text.text = string.Empty;
            isUnlocked = false;
        }
        else
        {
            Sprite _sprite = null;

            // The bound check leaves the sprite null when there is no matching sprite: with 5
            // sprites, Id 6 gives index 5, which is not below 5.
            if ((suddenDeathData.Id - 1) < _gameResources.Lst_sudden_death.Count)
            {
                _sprite = _gameResources.Lst_sudden_death[suddenDeathData.Id - 1];
            }

            _profile.sprite = _sprite;
            _name_text.text = suddenDeathData.SuddenName;
            _survival_text.text = "Survivale : " + _suddenDeath.SuddenDeat_Survive_percentage + "%";
            isUnlocked = true;
        }
    }

    GameData.SuddenDeathCollection GetSuddenDataCollection(SuddenDeathData _suddenDeathData)
    {
        GameData.SuddenDeathCollection result = null;
        // The loop does not stop at the first match, so if Ids repeat, the last record wins.
        foreach (var item in GameData.Instance._dataSources.Lst_SuddenDeathCollection)
        {
            if (item.Id == _suddenDeathData.Id)
            {
                result = item;
            }
        }

        return result;
    }
}
