/*
 * Shares a file and text on Android by building an ACTION_SEND intent through the JNI bridge and
 * starting it from Unity's current activity. The constructor and SetInfo only store strings;
 * LoadScreenShot does the sharing, and in the editor it does nothing.
 */
using UnityEngine;

public class NativeShareAndroid : INativeShare {
	public string shareMessage = string.Empty;

	public string subject = string.Empty;

	public string url = string.Empty;

	public string path = string.Empty;
	public NativeShareAndroid(string _ShareMessage, string _subject, string _url, string _path)
	{
		shareMessage = _ShareMessage;
		subject = _subject;
		url = _url;
		path = _path;
	}

	public void SetInfo(string _ShareMessage, string _subject, string _url, string _path)
	{
		shareMessage = _ShareMessage;
		subject = _subject;
		url = _url;
		path = _path;
	}

	public void LoadScreenShot(string path)
	{
		Share (path);
	}

	void Share(string path)
	{
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + path);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			// The text is the subject, message and url joined by newlines; the intent's subject
			// extra is a fixed string, not the subject field.
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), subject+"\n"+shareMessage + "\n" + url);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Which club is this?");
			intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

			// Invoke startActivity
			currentActivity.Call("startActivity", intentObject);
		}
	}
}
