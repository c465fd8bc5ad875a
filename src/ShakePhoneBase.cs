/*
 * Detects phone shaking from the accelerometer every frame. A shake step is a frame-to-frame
 * change of at least 1 g where the new and old vectors point in opposing directions. The first
 * step starts a session, clearing timer and count and raising onStartShake. A large change without
 * reversal ends the session through onEndShake(timer, count) once the count reaches GameSystem's
 * target; otherwise it drops leaves for half the count. A coroutine started in Start adds one to
 * timer each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ShakePhoneBase : MonoBehaviour
{
    [SerializeField]
    protected SystemManager _systemManager;
    public static System.Action onStartShake = null;
    [SerializeField]
    protected DropLeafControls _dorpLeafControls;

    /// <summary>
    /// Acceleration starts at zero, so the first frame compares against zero; a zero dot product is
    /// not negative and cannot count as a step.
    /// </summary>
    protected Vector3 Acceleration;
    protected Vector3 preAcceleration;
    protected float DotProduct;
    public int shakeCount;
    public bool isShaking;
    public static System.Action<float,int> onEndShake;
    /// <summary>
    /// Whole seconds from the coroutine ticks; because it is reset mid-tick, a session's time is
    /// only accurate to about a second.
    /// </summary>
    public float timer;
    protected Coroutine _coroutine_timer;
    protected virtual void Start()
    {
        StartTimer();
    }

    /// <summary>
    /// Clears timer and count but leaves isShaking as it is.
    /// </summary>
    public void ResetData()
    {
        timer = 0;
        shakeCount = 0;
    }
    protected virtual void StartTimer()
    {
        _coroutine_timer = StartCoroutine(IEStartTimer());
    }

    protected virtual void StopTimer()
    {
        if(_coroutine_timer != null)
        {
            StopCoroutine(_coroutine_timer);
        }
    }
    protected virtual IEnumerator IEStartTimer()
    {
        timer = 0;
        while (true)
        {
            yield return new WaitForSeconds(1);
            timer += 1;
        }
    }
    protected virtual void Update()
    {
        ShakeCheck();
    }


    protected virtual void ShakeCheck()
    {
        preAcceleration = Acceleration;
        Acceleration = Input.acceleration;

        // From (0,-1,0) to (0,1,0) the distance is 2 and the dot product is -1, so that change
        // counts as a step.
        if (Vector3.Distance(preAcceleration, Acceleration) >= 1)
        {
            DotProduct = Vector3.Dot(Acceleration, preAcceleration);

            if (DotProduct < 0)
            {

                if (!isShaking)
                {
                    isShaking = true;
                    timer = 0;
                    shakeCount = 0;
                    if (onStartShake != null)
                    {
                        onStartShake();
                    }
                }
                shakeCount += 1;
            }
            else
            {
                if (isShaking)
                {
                    // Below the target the session stays open, and each large non-reversing change
                    // drops shakeCount/2 waves of one leaf: a count of 5 gives 2 waves and a count
                    // of 1 gives none.
                    if (shakeCount >= GameSystem.Instance.shake_phone_count_target)
                    {
                        isShaking = false;
                        if(onEndShake != null)
                        {
                            onEndShake(timer, shakeCount);
                        }
                    }else if(shakeCount > 0 ){
                        _dorpLeafControls.DropLeafAll(shakeCount/2,1);
                    }

                }
            }
        }
    }

}
