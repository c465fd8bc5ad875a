/*
 * Holds the level-up and food-poisoned dialogs, and its one method only shows the level-up dialog.
 */
using UnityEngine;

public class WindowUpLevelAndFoodWarning : MonoBehaviour
{
    public DLPlayerUpLevel dlPlayerUpLevel;
    public DLFoodPoisonedWarning dlFoodPoisonedWarning;

    public void ShowWindowPlayerUpLevel()
    {
        dlPlayerUpLevel.gameObject.SetActive(true);
    }
}
