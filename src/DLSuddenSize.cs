/*
 * Lists player sizes below level 10 with their lock state. On first Awake it creates one item per
 * DataPlayerLevel with Level under 10, locked unless the saved player level has reached it, and
 * sets IsInit. OnEnable follows Awake and, when IsInit is set, re-checks every item against the
 * saved list of unlocked sizes, so that list decides what is finally shown. Locked items show the
 * shared lock sprite and "??".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLSuddenSize : MonoBehaviour
{
    public GameObject _prefab;
    public RectTransform _content;
    public List<ItemSuddenSize> lst_sudden_sizes;
    /// <summary>
    /// Set only when Awake created the items. If the list was filled in the inspector, it stays
    /// false and OnEnable does no check.
    /// </summary>
    public bool IsInit;
    public Sprite _image_locked;

    void Awake()
    {
        if (lst_sudden_sizes.Count <= 0)
        {
            LoadItem();
            IsInit = true;
        }
    }

    private void OnEnable()
    {
        _content.anchoredPosition3D = Vector3.zero;

        if (IsInit)
        {
            if (lst_sudden_sizes.Count > 0)
            {
                CheckItem();
            }
        }
    }

    private void CheckItem()
    {
        foreach (var item in lst_sudden_sizes)
        {
            CheckItemUnlock(item, IsContainValue(item));
        }
    }

    /// <summary>
    /// A linear scan of the saved unlock levels. Duplicates do no harm, and an empty list locks
    /// every item.
    /// </summary>
    bool IsContainValue(ItemSuddenSize _item)
    {
        bool b = false;
        List<int> lv = GameData.Instance._dataSources.Lst_SuddenSizeUnlock;

        foreach (var l in lv)
        {
            if (_item.level == l)
            {
                b = true;
            }
        }

        return b;
    }

    void CheckItemUnlock(ItemSuddenSize _itemSuddenSize, bool isUnlocked = false)
    {
        if (!isUnlocked)
        {
            _itemSuddenSize._profile.sprite = _image_locked;
            _itemSuddenSize._text_name.text = "??";
            _itemSuddenSize.IsUnlocked = false;
        }
        else
        {
            _itemSuddenSize._profile.sprite = _itemSuddenSize._profile_sprite;
            _itemSuddenSize._text_name.text = _itemSuddenSize._name;
            _itemSuddenSize.IsUnlocked = true;
        }
    }

    private void LoadItem()
    {
        Dictionary<int, DataPlayerLevel> lst = GameData.Instance._dataConfiguration.Dic_DataPlayerLevel;

        foreach (var level in lst.Values)
        {
            // Only levels below 10 get an item. The items are created in the dictionary's
            // enumeration order of Values.
            if (level.Level < 10)
            {
                    GameObject _obj = Instantiate(_prefab);
                    _obj.transform.SetParent(_content.transform);
                    _obj.transform.localScale = Vector3.one;

                    ItemSuddenSize _item = _obj.GetComponent<ItemSuddenSize>();
                    _item.SetInfo(level);

                    _obj.SetActive(true);

                    lst_sudden_sizes.Add(_item);

                    // Gives a first state from the saved player level: at level 4, items for
                    // levels 1 to 4 start unlocked.
                    CheckItemUnlock(_item, GameData.Instance._dataSources.Level >= _item.level);
            }
        }
    }
}
