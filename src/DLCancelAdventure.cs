/*
 * Confirmation dialog for leaving an adventure: No just hides it, while Yes closes the adventure
 * dialogs, spends one adventure count and restarts or advances the adventure timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLCancelAdventure : MonoBehaviour
{
    public DLAdventureEvent dlAdventureEvent;
    public AdventureTimer adventureTimer;
    public void EventNO()
    {
        this.gameObject.SetActive(false);
    }

    public void EventYes()
    {
        this.gameObject.SetActive(false);
        dlAdventureEvent.gameObject.SetActive(false);
        adventureTimer.gameObject.SetActive(false);
        // The timer's saver is written only when the count is at or above the timer maximum, and
        // this runs before the decrement takes the count below it.
        if (GameData.Instance._dataSources.AdventureCount >= GameSystem.Instance.timerAdventure.timer_result_max)
        {
            GameSystem.Instance.timerAdventure.timeSaver.Save();
        }
        GameData.Instance._dataSources.AdventureCount--;
        SystemManager.Instance._charecterControllers._player.isMoving = false;
        SystemManager.Instance._footerEventButton.CloseDialogAdventure();

        GameSystem.Instance.SetTimeToAdventure();
        // While the timer is already running, the next target comes from the queue, which must
        // hold an entry or Dequeue throws; otherwise the timer is stopped and started again.
        if (GameSystem.Instance.timerAdventure.isTimerRunning)
        {
            GameSystem.Instance.timerAdventure.timer_target_seconds = GameSystem.Instance.timerAdventure.queue_timer_target_seconds.Dequeue();
        }
        else
        {
            GameSystem.Instance.timerAdventure.StopTimer();
            GameSystem.Instance.timerAdventure.StartTimer();
        }
    }
}
