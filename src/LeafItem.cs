/*
 * Slides a UI item straight down at constant speed over ten seconds, then destroys its GameObject.
 */
using UnityEngine;

public class LeafItem : MonoBehaviour {

	public RectTransform _panel;
	public void DropItem() {
		// Keeps the current x; y becomes -1.2 times the panel height, e.g. a height of 500 gives
		// -600.
		Vector2 targetPosition = new Vector2 (this.GetComponent<RectTransform> ().anchoredPosition.x, -(_panel.sizeDelta.y * 1.2f));
		LeanTween.move (this.gameObject.GetComponent<RectTransform> (), targetPosition, 10f)
			.setEase (LeanTweenType.linear)
			.setOnComplete (() => {
				Destroy(this.gameObject);
			});
	}
}
