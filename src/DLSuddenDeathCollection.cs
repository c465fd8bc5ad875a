/*
 * Builds a scrolling list of sudden-death entries. On Awake, if the list is empty, it creates one
 * prefab instance per SuddenDeathData from the configuration under _content and keeps each one in
 * lst_sudden_death. Each OnEnable scrolls back to the top and has every entry re-read its unlock
 * state from saved data.
 */
using System.Collections.Generic;
using UnityEngine;

public class DLSuddenDeathCollection : MonoBehaviour
{
    public GameObject _prefab;
    public RectTransform _content;

    public List<ItemSuddenDeathCollection> lst_sudden_death;

    private void Awake()
    {
        //check
        if (lst_sudden_death.Count <= 0)
        {
            LoadItem();
        }
    }

    private void OnEnable()
    {
        //reset
        _content.anchoredPosition3D = Vector3.zero;

        //refresh
        RefreshItem();
    }

    void OnDisable()
    {

    }

    private void RefreshItem()
    {
        foreach (var item in lst_sudden_death)
        {
            item.RefreshInfo();
        }
    }

    void LoadItem()
    {
        List<SuddenDeathData> _datas = GameData.Instance._dataConfiguration.Lst_SuddenDeathData;

        //instantiate
        for (int i = 0; i < _datas.Count; i++)
        {
            GameObject _obj = Instantiate(_prefab);
            _obj.transform.SetParent(_content.transform);
            _obj.transform.localScale = Vector3.one;

            Vector3 temp = _obj.GetComponent<RectTransform>().anchoredPosition3D;
            // Setting z to 0 after reparenting keeps the item on the content's plane.
            temp.z = 0f;

            _obj.GetComponent<RectTransform>().anchoredPosition3D = temp;

            ItemSuddenDeathCollection _item = _obj.GetComponent<ItemSuddenDeathCollection>();
            _item.SetInfo(_datas[i]);

            _obj.SetActive(true);

            // Stored so RefreshItem can update each entry later without searching the children.
            lst_sudden_death.Add(_item);
        }
    }
}
