/*
 * Flashes between the old and new sprites for a level-up. Play starts a coroutine that swaps the
 * image every 0.09 s of real time, 21 times, then recenters the image and calls the optional
 * callback. SetInfo must run first to supply the two sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayerUpLevelAnimation : MonoBehaviour
{
    public Image _player_sprite;
    public Sprite _old;
    public Sprite _new;



    public void SetInfo(Sprite _old_sprite, Sprite _new_sprite)
    {
        _old = _old_sprite;
        _new = _new_sprite;
    }
    public void Play(System.Action OnCompleted = null)
    {
        StartCoroutine(IEPlay(OnCompleted));
    }
    IEnumerator IEPlay(System.Action OnCompleted = null)
    {
        // Even steps show the new sprite, so the flash ends on it at i = 20 after about 1.89 s;
        // real-time waits keep it running while Time.timeScale is 0.
        for (int i = 0; i < 21; i += 1)
        {
            yield return new WaitForSecondsRealtime(0.09f);
            _player_sprite.sprite = i % 2 == 0 ? _new : _old;
        }
        _player_sprite.rectTransform.anchoredPosition3D = Vector3.zero;
        if (OnCompleted != null)
        {
            OnCompleted();
        }
    }
}
