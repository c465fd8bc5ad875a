/*
 * Captures the screen after the frame renders, saves it as a timestamped PNG under
 * persistentDataPath/Snapshots, and hands a Sprite of it to the caller's callback and to the
 * static OnScreenShotCompleted event. The saved file's location is kept in path, which NativeShare
 * reads when sharing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UnityScreenShot : MonoBehaviour {

	public string path = string.Empty;

	public Camera OVcamera;

	public static Action<Sprite> OnScreenShotCompleted;


	public void SetCamera(Camera _camera_main)
	{
		OVcamera = _camera_main;

	}

	public void GetScreenShot(Camera _camera_main, Action<Sprite> onScreenShot)
	{
		if (_camera_main != null) {
			OVcamera = _camera_main;
		}

		StartCoroutine(TakeScreenShot(onScreenShot));
	}

	string fileName(int width, int height) {
		// A 1080x1920 capture becomes screen_1080x1920_ followed by the local time to the second,
		// so two shots in the same second get the same name.
		return string.Format("screen_{0}x{1}_{2}.png",
			width, height, 
			System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}

	IEnumerator TakeScreenShot(Action<Sprite> onScreenShot)
	{
		// Waiting for the end of the frame lets ReadPixels read the finished frame.
		yield return new WaitForEndOfFrame ();
		

		var camOV = OVcamera;

		RenderTexture currentRT = RenderTexture.active;
		// OVcamera must be set beforehand. It renders into its target texture, and when it has
		// none, ReadPixels reads the screen back buffer.
		RenderTexture.active = camOV.targetTexture;
		camOV.Render ();

		Texture2D imageOverview = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		imageOverview.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		imageOverview.Apply ();

		RenderTexture.active = currentRT;


		var bytes = imageOverview.EncodeToPNG();
			var filename = fileName(imageOverview.width, imageOverview.height);
			 path = Application.persistentDataPath + "/Snapshots/" + filename;


			if (!System.IO.Directory.Exists(Application.persistentDataPath + "/Snapshots/"))
			{
				System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Snapshots/");
			}


		Rect rect = new Rect(0, 0, imageOverview.width, imageOverview.height);
		var _sprite = Sprite.Create(imageOverview, rect, new Vector2(0, 0)) ;

			System.IO.File.WriteAllBytes(path, bytes);

			if(onScreenShot != null)
			{
				onScreenShot(_sprite);
			}

			if(OnScreenShotCompleted != null)
			{
				OnScreenShotCompleted(_sprite);
			}


	}
}
