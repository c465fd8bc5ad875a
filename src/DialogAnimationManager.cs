/*
 * Pops a dialog board in and out with LeanTween. Each enable snaps the board to 0.2 scale and
 * grows it to full size in 0.3 s. Close shrinks it back to 0.2 and deactivates this object when
 * the tween ends, so the next enable replays the pop-in.
 */
using UnityEngine;

public class DialogAnimationManager : MonoBehaviour
{
    public RectTransform _board_dialog;
    public LeanTweenType _ease_type_show;
    public LeanTweenType _ease_type_close;

    private void OnEnable()
    {
        ScaleUp();
    }

    void ScaleUp()
    {
        // z stays at 1, so only x and y animate.
        _board_dialog.transform.localScale = new Vector3(0.2f, 0.2f, 1f);

        //show
        ScaleTo(Vector3.one, 0.3f, _ease_type_show);
    }

    void ScaleDown()
    {
        ScaleTo(new Vector3(0.2f, 0.2f, 1f), 0.3f, _ease_type_close, () =>
        {
            this.gameObject.SetActive(false);
        });
    }

    void ScaleTo(Vector3 _scaleTo, float _time, LeanTweenType easetype, System.Action onCompleted = null)
    {
        // Wrapping the callback lets callers such as ScaleUp pass no completion action.
        LeanTween.scale(_board_dialog.gameObject, _scaleTo, _time).setEase(easetype).
            setOnComplete(() =>
            {
                if (onCompleted != null)
                    onCompleted();
            });
    }

    public void Close()
    {
        ScaleDown();
    }
}
