/*
 * Handlers for the top buttons: settings, a reward video, sharing a screenshot and opening store
 * searches, each of which plays the system sound first.
 */
using UnityEngine;

public class TopButtonEvent : MonoBehaviour {
    public ShareToTweter shareToTwiter;
    public AdfurikunMovieRewardUtility adfurikunMovieRewardUtility;
    public DLGameSetting dlGameSetting;
    public void Setting(){
        audio_manager.Instance.SystemSE();
        dlGameSetting.gameObject.SetActive(true);
    }

    public void VidoeAds(){
        audio_manager.Instance.SystemSE();
        GameSystem.Instance.videoAdsStatus = VideoAdsStatus.PLAY_ON_PLAYGROUND;
        adfurikunMovieRewardUtility.playMovieReward();

    }

    public void Twitter(){
        audio_manager.Instance.SystemSE();
        // The count is raised before the comparison, so with a target of 3 the first two presses
        // share and later ones do nothing until OnSharingDeath resets the count.
        if(++GameSystem.Instance.SharingCount < GameSystem.Instance.sharingCountTarget){
            try_tweet();
        }
    }

    void try_tweet() {
        UnityScreenShot uss = GameSystem.Instance.unityScreenShot;
        // The screenshot arrives through this callback, which hands it to the share dialog.
        uss.GetScreenShot(null, (Sprite sprite) =>
        {
            Debug.Log("screen shot completed !");
            shareToTwiter.SetInfo(uss, sprite);
        });
    }

    public void weltalix_link(){
        Application.OpenURL("market://search?q=pub:Sample+Studio");
    }

    public void belviria_link(){
        Application.OpenURL("market://search?q=pub:Demo+Works");
    }
}
