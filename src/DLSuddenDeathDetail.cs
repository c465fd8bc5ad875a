/*
 * Shows a detail panel for one unlocked sudden-death entry and shares it. SetInfo copies the
 * entry's name, its current sprite and its description, then opens the panel. ShareToTwitter takes
 * a screenshot and, in its callback, fills the shared native share component with subject plus
 * title, the message, the link and the screenshot path. It then shares and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLSuddenDeathDetail : MonoBehaviour
{
    public Text _title;
    public Image _profile;
    public Text _description;

    [Header("Property Share Twitter")]
    [Multiline(3)]
    public string subject = "Enjoy with YuSurvival game ?";
    [Multiline(3)]
    public string shareMessage = "Download the game on play store at";
    [Multiline(3)]
    public string url = "https://play.google.com/store/apps/details?id=com.example.survival&pcampaignid=GPC_shareGame";

    public void SetInfo(ItemSuddenDeathCollection _itemSuddenDeathCollection)
    {
        _title.text = _itemSuddenDeathCollection.suddenDeathData.SuddenName;
        _profile.sprite = _itemSuddenDeathCollection._profile.sprite;
        _description.text = _itemSuddenDeathCollection._discription;
        this.gameObject.SetActive(true);
    }

    public void ShareToTwitter()
    {
        // The share is set up inside the callback, so unityScreenShot.path is read only after the
        // capture reports done.
        GameSystem.Instance.unityScreenShot.GetScreenShot(null, _sprite =>
        {
            var native = GameSystem.Instance.nativeShare;
            native.subject = subject + " " + _title.text;
            native.shareMessage = shareMessage;
            native.url = url;
            native.path = GameSystem.Instance.unityScreenShot.path;
            native.Share();

            this.gameObject.SetActive(false);
        });
    }
}
