/*
 * Share preview panel. SetInfo stores the screenshot source, activates the panel and shows the
 * captured sprite. While the panel is active the player's wander is held and all LeanTweens are
 * paused, with the quit timer saved on enable and reloaded on disable. Share fills GameSystem's
 * NativeShare with the panel's texts and the screenshot path, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShareToTweter : MonoBehaviour
{
    public Image _image;
    public UnityScreenShot unityScreenShot;
    [Multiline] public string subject = string.Empty;
    [Multiline] public string shareMessage = string.Empty;
    [Multiline] public string url = string.Empty;
  

    private void OnEnable()
    {
        GameSystem.Instance.timerQuitGame.SaveTime();
        SystemManager.Instance._charecterControllers._player.isMoving = true;
        SystemManager.Instance._footerEventButton.PauseAllLeanTween();
    }

    private void OnDisable()
    {
        SystemManager.Instance._charecterControllers._player.isMoving = false;
        SystemManager.Instance._footerEventButton.ResumeAllLeanTween();
        GameSystem.Instance.timerQuitGame.LoadTime(false);
    }
    /// <summary>
    /// Activating the panel runs OnEnable, so the pause happens before the sprite is shown.
    /// </summary>
    public void SetInfo(UnityScreenShot _unityScreenShot,Sprite _sprite)
    {
        unityScreenShot = _unityScreenShot;
        gameObject.SetActive(true);
        _image.sprite = _sprite;
    }

    public void Share()
    {
        Debug.Log("share");
        NativeShare share = GameSystem.Instance.nativeShare;
        share.subject = subject;
        share.shareMessage = shareMessage;
        share.url = url;
        share.path = unityScreenShot.path;
        share.Share();
        // Deactivating runs OnDisable, which resumes movement and tweens and reloads the quit
        // timer.
        gameObject.SetActive(false);
    }
}
