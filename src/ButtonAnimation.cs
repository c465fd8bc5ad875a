using System;
using UnityEngine;

/// <summary>
/// Button feedback: a short bobble of the scale in unscaled time, then the action.
/// </summary>
public static class ButtonAnimation
{
	public static void AnimationBobblePlay(this RectTransform button, Action onCompleted)
	{
		LeanTween.cancel (button.gameObject);
		button.localScale = Vector3.one;
		LeanTween.scale (button.gameObject, new Vector3 (1.2f, 1.2f, 1f), 0.1f).setEase (LeanTweenType.easeOutQuad).setUseEstimatedTime (true);
		LeanTween.scale (button.gameObject, Vector3.one, 0.1f).setEase (LeanTweenType.easeInQuad).setDelay (0.1f).setUseEstimatedTime (true).setOnComplete (() => {
			if (onCompleted != null) {
				onCompleted ();
			}
		});
	}
}
