// Stand-in for iTween's base component, with the members src/iTManager calls: a running tween
// steps percentage toward 1 (toward 0 when reversed) over its time and ends in TweenComplete.
using System.Collections;
using UnityEngine;

public class iTweenBase : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, spring, punch }
    public enum LoopType { none, loop, pingPong }
    public enum NamedValueColor { _Color, _SpecColor, _Emission, _ReflectColor }

    public string type = string.Empty;
    public float time = 1f;
    public bool isRunning, reverse;
    public float percentage;
    public Hashtable tweenArguments = new Hashtable();

    protected void TweenUpdate()
    {
        float step = time <= 0f ? 1f : Time.deltaTime / time;
        percentage = Mathf.Clamp01(percentage + (reverse ? -step : step));
    }

    protected void TweenComplete() => isRunning = false;

    protected static void LookUpdate(GameObject target, Hashtable args) { }
}
