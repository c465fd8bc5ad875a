/*
 * Builds a scrolling grid with one item for each adventure in configuration, once, in Awake. On
 * each enable it scrolls back to the top and hides each item's event and purchase overlays.
 * CheckUnlock asks every item to recheck itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLNewAdventure : MonoBehaviour
{
    //Prefab
    [SerializeField] private GameObject _prefab;

    public RectTransform _content;

    public List<ItemNewAdventure> lst_new_adventures;

    private void Awake()
    {
        // Building runs only while the list is empty, so entries already in the list skip both
        // building and resizing.
        if (lst_new_adventures.Count <= 0)
        {
            LoadItem();
            ResizeContent();
        }
    }
    private void OnEnable()
    {
        _content.anchoredPosition3D = Vector3.zero;
        foreach (ItemNewAdventure _item in lst_new_adventures)
        {
            _item._event_purchase_recttransfrom.gameObject.SetActive(false);
            _item._event_rectransform.gameObject.SetActive(false);
        }
    }
    private void ResizeContent()
    {
        GridLayoutGroup grid = _content.GetComponent<GridLayoutGroup>();
        // Height grows by one cell plus one spacing per item, on top of both paddings. With 8
        // items, cell 150, spacing 10 and padding 5 + 5, the height is 10 + 160 × 8 = 1290.
        _content.sizeDelta = new Vector2(grid.cellSize.x, grid.padding.top + grid.padding.bottom + (grid.cellSize.y + grid.spacing.y) * (lst_new_adventures.Count));
    }

    public void CheckUnlock()
    {
        foreach (ItemNewAdventure _item in lst_new_adventures)
        {
            _item.CheckUnlock();
        }
    }

    private void LoadItem()
    {
        List<NewAdventureData> lst_adventure_data = GameData.Instance._dataConfiguration.Lst_NewAdventureData;
        // The loop starts at 0, so every adventure entry gets an item, unlike the two food lists,
        // which skip entry 0.
        for (int i = 0; i < lst_adventure_data.Count; i++)
        {
            GameObject _item = Instantiate(_prefab);
            _item.transform.SetParent(_content.transform);
            _item.transform.localScale = Vector3.one;
            ItemNewAdventure _item_adventure = _item.GetComponent<ItemNewAdventure>();
            _item_adventure.SetInfo(lst_adventure_data[i]);
            _item.SetActive(true);
            lst_new_adventures.Add(_item_adventure);
        }
    }
}
