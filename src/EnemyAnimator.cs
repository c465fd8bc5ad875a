/*
 * Cycles an enemy's UI image through lst_animation, one sprite every 0.25 seconds. After the last
 * sprite, Play is called again, so the animation loops until isStop is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAnimator : MonoBehaviour {
	public EnemyBase _enemy;
	public List<Sprite> lst_animation;

	public bool isStop = false;
	public void Play(){
		if (isStop)
			return;

		isStop = false;
		StartCoroutine (IEPlay (_enemy._enemy_sprite, lst_animation));
    }

	IEnumerator IEPlay(UnityEngine.UI.Image _image, List<Sprite> _sprite){

		foreach (var sp in _sprite) {
			_image.sprite = sp;
			yield return new WaitForSeconds (0.25f);
		}
		Play ();

	}
}
