/*
 * Builds a scrolling grid of food-count items from configuration once, in Awake. On each enable it
 * scrolls back to the top and hides each item's event and purchase overlays. CheckUnlock passes
 * the saved FoodCount to every item so each one can update its own state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLFoodCount : MonoBehaviour
{
    [SerializeField] private GameObject _prefab;

    public RectTransform _content;
    public List<ItemFoodCount> lst_item_foods;

    private void Awake()
    {
        // Items are built only when the list is empty, so entries already in the serialized list
        // skip both building and resizing.
        if (lst_item_foods.Count <= 0)
        {
            LoadItem();
            ResizeContent();
        }
    }
    private void OnEnable() {
        _content.anchoredPosition3D = Vector3.zero;
        foreach (ItemFoodCount _item in lst_item_foods)
        {
            _item._event_purchase_recttransfrom.gameObject.SetActive(false);
            _item._event_rectransform.gameObject.SetActive(false);
        }
    }
    private void ResizeContent()
    {
        GridLayoutGroup grid = _content.GetComponent<GridLayoutGroup>();
        // Width is one cell, and height is both paddings plus one cell and one spacing per item,
        // which fits a single column. With padding 10 + 10, cell 200, spacing 20 and 5 items, the
        // height is 20 + 220 × 5 = 1120.
        _content.sizeDelta = new Vector2(grid.cellSize.x, grid.padding.top + grid.padding.bottom + (grid.cellSize.y + grid.spacing.y) * (lst_item_foods.Count));
    }

    public void CheckUnlock()
    {
        foreach (ItemFoodCount _item in lst_item_foods)
        {
            _item.CheckUnlock(GameData.Instance._dataSources.FoodCount);
        }
    }

    private void LoadItem()
    {
        List<FoodCountData> lst_food_count = GameData.Instance._dataConfiguration.Lst_FoodCountData;
        // The loop starts at 1, so the first configuration entry gets no item.
        for (int i = 1; i < lst_food_count.Count; i++)
        {
            GameObject _item = Instantiate(_prefab);
            _item.transform.SetParent(_content.transform);
            _item.transform.localScale = Vector3.one;
            ItemFoodCount dl = _item.GetComponent<ItemFoodCount>();
            dl.SetInfo(lst_food_count[i]);
            _item.SetActive(true);
            lst_item_foods.Add(dl);
        }
    }
}
