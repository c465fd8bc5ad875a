/*
 * One row of the food-count upgrade ladder. SetInfo fills the texts and calls CheckUnlock with the
 * saved FoodCount, which marks the row as reached, as the next step or as locked. Clicking an
 * unreached next-step row opens the confirm panel if PowerPoint covers MPUnlock, and the purchase
 * panel otherwise. EventGet pays the cost, raises FoodCount by one, saves and asks the parent
 * DLFoodCount to re-check its rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemFoodCount : MonoBehaviour
{
    public Text _level_text;
    public RectTransform _correct_point;
    public Text _discription;
    public Text _discription_gotit_text;
    public Text _mp_text;
    public RectTransform _pointFlame;
    public RectTransform _event_rectransform;
    public RectTransform _event_purchase_recttransfrom;

    public FoodCountData foodCountData;
    public DLFoodCount dlFoodCount;

    /// <summary>
    /// OnClick ignores a row when any of these three flags is set. isSelected marks a reached row,
    /// and nothing in this class sets it back to false. isLocked marks rows more than one step
    /// ahead.
    /// </summary>
    public bool isSelected = false;
    public bool isShowEvent = false;
    public bool isLocked = false;

    string level_text = "<size=24>かりば</size>" + "\n" + "レベル ";

    public void OnClick()
    {
        if (isSelected || isShowEvent || isLocked)
            return;

        // With PowerPoint 120 and MPUnlock 100 the confirm panel opens. With PowerPoint 80 the
        // purchase panel opens instead.
        if (GameData.Instance._dataSources.PowerPoint >= foodCountData.MPUnlock)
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

        // EventGet counts on the confirm panel being open, which OnClick allows only when
        // PowerPoint covered MPUnlock.
        GameData.Instance._dataSources.PowerPoint -= foodCountData.MPUnlock;
        GameData.Instance._dataSources.FoodCount += 1;
        GameData.Instance.SaveData();
        // The parent refreshes the rows after FoodCount has changed and been saved.
        dlFoodCount.CheckUnlock();
        audio_manager.Instance.SystemSE();
    }

    public void EventPurchase()
    {
        isShowEvent = false;

        _event_rectransform.gameObject.SetActive(false);
        _event_purchase_recttransfrom.gameObject.SetActive(false);

        audio_manager.Instance.SystemSE();
    }

    public void SetInfo(FoodCountData _foodCountData)
    {
        foodCountData = _foodCountData;
       
        _level_text.text = level_text + _foodCountData.Level.ToString();
        _discription.text = _foodCountData.UnlockText;
        _discription_gotit_text.text = _foodCountData.GotitText;
        _mp_text.text = _foodCountData.MPUnlock.ToString() + " ゆ";
       
        CheckUnlock(GameData.Instance._dataSources.FoodCount);
    }

    /// <summary>
    /// With FoodCount 3, levels 1–3 are reached, level 4 is the clickable next step and levels 5
    /// and up are locked. Called with no argument, it treats the count as 1.
    /// </summary>
    public void CheckUnlock(int _foodcount = 1)
    {
        if (foodCountData.Level <= _foodcount)
        {
            //last point
            _discription.gameObject.SetActive(false);
            _pointFlame.gameObject.SetActive(false);
            _correct_point.gameObject.SetActive(false);
            _discription_gotit_text.gameObject.SetActive(true);
            isLocked = false;
            isSelected = true;
        }
        else if(foodCountData.Level == (_foodcount + 1))
        {
            //next point
            _discription.gameObject.SetActive(true);
            _pointFlame.gameObject.SetActive(true);
            _correct_point.gameObject.SetActive(true);
            _discription_gotit_text.gameObject.SetActive(false);
            // A next-step row clears isLocked but leaves isSelected as it was.
            isLocked = false;
        }
        else
        {
            //nothing
            _discription.gameObject.SetActive(true);
            _pointFlame.gameObject.SetActive(true);
            _correct_point.gameObject.SetActive(false);
            _discription_gotit_text.gameObject.SetActive(false);
            isLocked = true;
        }
    }
}
