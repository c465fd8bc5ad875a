/*
 * Power dialog that only saves the quit timer when it opens and loads it back when it closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLPower : MonoBehaviour
{

    private void OnEnable() {
        GameSystem.Instance.timerQuitGame.SaveTime();
    }
    private void OnDisable() {
        GameSystem.Instance.timerQuitGame.LoadTime(false);
    }

}
