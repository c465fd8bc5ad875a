/*
 * Steps through a list of tutorial panels and shows one at a time. Enabling the object sets the
 * player's isMoving flag, pauses the footer tweens and shows the first panel. Disabling it hides
 * every panel and undoes both steps. Calling Next on the last panel deactivates the object, which
 * runs that disable path.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public List<RectTransform> lst_items;
    public int index = 0;
    private void OnEnable()
    {
        SystemManager.Instance._charecterControllers._player.isMoving = true;
        SystemManager.Instance._footerEventButton.PauseAllLeanTween();

        index = 0;
        ShowPanel(index);
    }

    private void OnDisable()
    {
        DisableItem();
        SystemManager.Instance._charecterControllers._player.isMoving = false;
        SystemManager.Instance._footerEventButton.ResumeAllLeanTween();

    }
    public void Next()
    {
        // On the last panel, Next closes the tutorial instead of moving forward.
        if (index >= lst_items.Count - 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            index++;
            DisableItem();
            ShowPanel(index);
        }

    }
    public void Prevers()
    {
        // Does nothing when the first panel is showing.
        if (index > 0)
        {
            index--;
            DisableItem();
            ShowPanel(index);
        }
    }
    void ShowPanel(int index)
    {
        lst_items[index].gameObject.SetActive(true);
    }
    void DisableItem()
    {
        foreach (var item in lst_items)
        {
            item.gameObject.SetActive(false);
        }
    }
}
