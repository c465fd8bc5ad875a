/*
 * Detail panel for an unlocked size item. SetInfo copies the PlayerType title, the item's current
 * sprite and its description, then opens the panel. ShareToTwitter captures a screenshot and, in
 * its callback, fills the native share component with a subject, the message, the link and the
 * screenshot path. It then shares and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLSuddenSizeDetail : MonoBehaviour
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

    public void SetInfo(ItemSuddenSize _itemSuddenSize)
    {
        _title.text = _itemSuddenSize.dataPlayerLevel.PlayerType;
        _profile.sprite = _itemSuddenSize._profile.sprite;
        _description.text = _itemSuddenSize._discription;
        this.gameObject.SetActive(true);
    }

    public void ShareToTwitter()
    {
        GameSystem.Instance.unityScreenShot.GetScreenShot(null, _sprite =>
        {
            var native = GameSystem.Instance.nativeShare;
            // Here the title sits between a fixed prefix and the subject field, with no spaces
            // added, unlike the sudden-death panel which appends it after a space.
            native.subject = "ゆっくりが" + _title.text + subject;
            native.shareMessage = shareMessage;
            native.url = url;
            native.path = GameSystem.Instance.unityScreenShot.path;
            native.Share();

            this.gameObject.SetActive(false);
        });
    }
}
