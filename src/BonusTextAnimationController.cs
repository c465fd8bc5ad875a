/*
 * Spawns bonus labels from one prefab under this transform, either at an enemy's position or at a
 * given point, and sets the bonus value before the label is activated.
 */
using UnityEngine;

public class BonusTextAnimationController : MonoBehaviour {
    [SerializeField]private GameObject _prefab;

    public void SpawnText(EnemyBase _enemy, float weight_bonus){
        GameObject _text = Instantiate(_prefab);
        _text.transform.SetParent(transform);
        _text.transform.localScale = Vector3.one;
        _text.GetComponent<BonusTextAnimation>()._text_bonus = weight_bonus;
        _text.transform.position = _enemy.transform.position;
        // Activation comes last so that, for an inactive prefab, OnEnable formats the value that
        // was just assigned.
        _text.SetActive(true);
    }

    public void SpawnTextMPBonus(Vector3 position, int weight_bonus){
        GameObject _text = Instantiate(_prefab);
        _text.transform.SetParent(transform);
        _text.transform.localScale = Vector3.one;
        _text.GetComponent<BonusTextAnimation>()._text_bonus = weight_bonus;
        _text.transform.position = position;
        _text.SetActive(true);
    }


}
