/*
 * Drives the player's sprite frame by frame from Update, with the animator field acting as a small
 * state: JUMP loops the jump frames, EAT plays the eat frames once and then sets JUMP, and NONE
 * does nothing. Each frame set comes from lst_animationSpirte at the player's level minus one.
 * isPlaying keeps a jump cycle from being restarted while it runs, and isStop, set by
 * StopAnimation and ResumeAnimation, gates the whole state check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayerAnimation : MonoBehaviour
{
    public PlayerAnimationType animator;
    public Image _player_sprite;
    public List<AnimationSprite> lst_animationSpirte;
    public bool isPlaying = false;
    public bool isStop = false;
    /// <summary>
    /// Handles are kept so that Eat can cut off a running jump cycle and Jump can stop an eat
    /// cycle.
    /// </summary>
    Coroutine _coroutine_jump, _coroutine_eat;
    [System.Serializable]
    public class AnimationSprite
    {
        public Sprite[] _sprite_animation_jump;
        public Sprite[] _sprite_animation_eat;
    }


    public void StopAnimation()
    {
        isStop = true;
        animator = PlayerAnimationType.NONE;
    }

    public void ResumeAnimation()
    {
        isStop = false;
        animator = PlayerAnimationType.JUMP;
    }
    void Jump()
    {
        if (isPlaying)
        {
            return;
        }
        if (_coroutine_eat != null) StopCoroutine(_coroutine_eat);
        // Update calls this every frame while the state is JUMP; isPlaying turns it into a no-op
        // until the cycle ends, so the jump frames loop. Level 1 uses list element 0.
        _coroutine_jump = StartCoroutine(IEPlayJump(_player_sprite, lst_animationSpirte[GameData.Instance._dataSources.Level-1]._sprite_animation_jump));
    }
    public void Eat()
    {
        // The stopped jump cycle never clears isPlaying itself.
        if (_coroutine_jump != null) StopCoroutine(_coroutine_jump);
        isPlaying = false;
        _coroutine_eat = StartCoroutine(IEPlayEat(_player_sprite, lst_animationSpirte[GameData.Instance._dataSources.Level-1]._sprite_animation_eat));
    }


    IEnumerator IEPlayEat(Image _image, Sprite[] _sprite)
    {
        foreach (Sprite sp in _sprite)
        {
            _image.sprite = sp;
            yield return new WaitForSeconds(0.12f);
        }
        animator = PlayerAnimationType.JUMP;
    }

    IEnumerator IEPlayJump(Image _image, Sprite[] _sprite)
    {
        // Jump frames last 0.25 s each, against 0.12 s for eat frames.
        isPlaying = true;
        foreach (Sprite sp in _sprite)
        {
            _image.sprite = sp;
            yield return new WaitForSeconds(0.25f);
        }
        isPlaying = false;
    }
    void Update()
    {
        if (isStop==false)
        {
    
            if (animator == PlayerAnimationType.JUMP)
            {
                Jump();
            }
            else if(animator == PlayerAnimationType.EAT)
            {
                // Cleared so the eat starts once; IEPlayEat sets JUMP when it ends.
                animator = PlayerAnimationType.NONE;
                Eat();
            }
        }
        // The A key requests an eat, which runs on the next frame that is not stopped.
        if (Input.GetKeyDown(KeyCode.A))
        {
            animator = PlayerAnimationType.EAT;
        }
    }
}
