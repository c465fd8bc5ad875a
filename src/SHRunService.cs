using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Lazy singleton that survives scene loads and runs delayed actions in unscaled time, so they
/// still run while play is paused.
/// </summary>
public class SHRunService : MonoBehaviour
{
	private static SHRunService ins = null;

	public static SHRunService Instance
	{
		get
		{
			if (ins == null)
			{
				ins = new GameObject ("SHRunService").AddComponent<SHRunService> ();
				DontDestroyOnLoad (ins.gameObject);
			}
			return ins;
		}
	}

	public void WaittingForAction(float seconds, Action action)
	{
		StartCoroutine (IEWaittingForAction (seconds, action));
	}

	IEnumerator IEWaittingForAction(float seconds, Action action)
	{
		yield return new WaitForSecondsRealtime (seconds);
		if (action != null) {
			action ();
		}
	}
}
