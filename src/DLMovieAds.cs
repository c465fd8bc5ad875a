/*
 * Sets the thank-you text after a video ad. The adventure-window case uses a fixed line; every
 * other case puts the level's bonus points between text and text_1, with level 1 reading entry 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLMovieAds : MonoBehaviour
{
    public Text _text_powerpoint;
    public string text = "CMを見てくれてありがとう！\nゆポイントを";
    public string text_1 = "ゲット！";

    public void write_text_set()
    {
        if (GameSystem.Instance.videoAdsStatus == VideoAdsStatus.PLAY_ON_WINDOW_ADVENTURE)
        {
            _text_powerpoint.text = "CMを見てくれてありがとう！\n遠征ポイントを1回復！";
        }
        else
        {
            var powerPoints_Bonus = GameSystem.Instance.powerPoints_Bonus[GameData.Instance._dataSources.Level - 1];
            _text_powerpoint.text = string.Concat(text, powerPoints_Bonus, text_1);
        }
    }
}
