/*
 * Passes DLPlayerUpLevel's completion on to the static ActionRun while enabled. On completion it
 * runs ActionRun and hides itself and the indicator panel; OnDisable unsubscribes and clears
 * ActionRun, so the action runs at most once per opening.
 */
using UnityEngine;

public class DLPlayerUpLevelLisenter : MonoBehaviour
{
    public DLPlayerUpLevel _dlPlayerUpLevel;
    public static System.Action ActionRun;
    private void OnEnable()
    {
        SystemManager.Instance._panel_indecator.gameObject.SetActive(false);
        DLPlayerUpLevel.OnReadCompleted += OnReadCompleted;
    }
    private void OnDisable()
    {
        DLPlayerUpLevel.OnReadCompleted -= OnReadCompleted;
        ActionRun = null;
    }
    private void OnReadCompleted()
    {
        ActionRun?.Invoke();
        this.gameObject.SetActive(false);
        SystemManager.Instance._panel_indecator.gameObject.SetActive(false);
    }
}
