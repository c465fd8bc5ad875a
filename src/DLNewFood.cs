/*
 * Builds a scrolling grid of food items from configuration once, in Awake. On each enable it
 * scrolls back to the top and hides each item's event and purchase overlays. CheckUnlock has every
 * item recheck its own state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DLNewFood : MonoBehaviour
{
    //Prefab
    [SerializeField] private GameObject _prefab;

    public RectTransform _content;

    public List<ItemNewFood> lst_new_foods;

    private void Awake()
    {
        // Only an empty list triggers building and resizing; entries already in the list are kept
        // as they are.
        if (lst_new_foods.Count <= 0)
        {
            LoadItem();
            ResizeContent();
        }
    }
    private void OnEnable()
    {
        _content.anchoredPosition3D = Vector3.zero;
        foreach (ItemNewFood _item in lst_new_foods)
        {
            _item._event_rectransform.gameObject.SetActive(false);
            _item._event_purchase_recttransfrom.gameObject.SetActive(false);
        }
    }
    private void ResizeContent()
    {
        GridLayoutGroup grid = _content.GetComponent<GridLayoutGroup>();
        // A single column tall enough for every item: both paddings plus (cell height + spacing)
        // per item. Three items of 100 with spacing 10 and no padding give 330.
        _content.sizeDelta = new Vector2(grid.cellSize.x, grid.padding.top + grid.padding.bottom + (grid.cellSize.y + grid.spacing.y) * (lst_new_foods.Count));
    }

    public void CheckUnlock()
    {
        foreach (ItemNewFood _item in lst_new_foods)
        {
            _item.CheckUnlock();
        }
    }

    private void LoadItem()
    {
        List<NewFoodData> lst_food_data = GameData.Instance._dataConfiguration.Lst_NewFoodData;
        // Index 0 of the food configuration is skipped, so n entries make n - 1 items.
        for (int i = 1; i < lst_food_data.Count; i++)
        {
            GameObject _item = Instantiate(_prefab);
            _item.transform.SetParent(_content.transform);
            _item.transform.localScale = Vector3.one;
            ItemNewFood _item_food = _item.GetComponent<ItemNewFood>();
            _item_food.SetInfo(lst_food_data[i]);
            _item.SetActive(true);
            lst_new_foods.Add(_item_food);
        }
    }
}
