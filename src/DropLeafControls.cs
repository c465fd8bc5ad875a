/*
 * Spawns leaf prefabs in waves. DropLeafAll stores the per-wave count and starts a coroutine that,
 * every half second, creates that many prefab copies under this transform at a random x between
 * two marker rects and makes each LeafItem drop. Pressing A runs 20 waves of one leaf.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropLeafControls : MonoBehaviour
{
    public RectTransform _point_left;
    public RectTransform _point_right;
    [SerializeField]
    private GameObject _prefab;
    public int item_drop_per_time = 5;

    public void DropLeafAll(int count,int item_per_time)
    {
        // The running coroutine rereads this field on every wave, so a later call also changes the
        // wave size of drops already in progress.
        item_drop_per_time = item_per_time;
        StartCoroutine(IEDropLeaf(count));
    }
    IEnumerator IEDropLeaf(int count)
    {
        for (int i = 0; i < count;i++)
        {
            yield return new WaitForSeconds(0.5f);
            for (int j = 0; j < this.item_drop_per_time; j += 1)
            {
                var item = GameObject.Instantiate(_prefab);
                item.transform.SetParent(transform);
                item.transform.localScale = Vector3.one;
                // x is picked between the two markers' anchored x values, and y is fixed at 0.
                item.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(Random.Range(_point_left.anchoredPosition.x, _point_right.anchoredPosition.x), 0);
                item.SetActive(true);
                item.GetComponent<LeafItem>().DropItem();
            }
        }
        
    }

    private void Update()
    {

        if(Input.GetKeyDown(KeyCode.A))
        {
            DropLeafAll(20,1);
        }
    }
}
