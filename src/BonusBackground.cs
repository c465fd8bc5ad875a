using UnityEngine;
using UnityEngine.UI;

public class BonusBackground : MonoBehaviour {


    private Image _bonus_background;

    public Color _color_from;

    public Color _color_to;

    void Awake()
    {
        _bonus_background = GetComponent<Image>();
    }
	

	// Update is called once per frame
	void Update () {

        // PingPong with length 0.4, scaled to 0..1, swings the colour all the way back and forth
        // once every 0.8 seconds.
        _bonus_background.color = Color.Lerp(_color_from, _color_to, Mathf.PingPong(Time.time, 0.4f) / 0.4f);
	}
}
