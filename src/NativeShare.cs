using UnityEngine;

/// <summary>
/// Wraps the platform sharer; the constructor picks the iOS one in an iOS build, else the Android
/// one.
/// </summary>
public class NativeShare{
	public INativeShare share;
	public UnityScreenShot unityScreenShot;

	public string shareMessage = string.Empty;

	public string subject = string.Empty;

	public string url = string.Empty;

	public string path = string.Empty;

	public NativeShare(UnityScreenShot _unityScreenShot)
	{
		unityScreenShot = _unityScreenShot;
#if UNITY_IOS
		SetObjectIOS ();
#else
		SetObjectAndroid ();
#endif
	}


	void SetObjectAndroid()
	{
		share = new NativeShareAndroid (shareMessage, subject, url, path);
	}

	void SetObjectIOS()
	{
		share = new NativeShareIOS (shareMessage, subject, url, path);
	}

	public void SetInfo(string _ShareMessage, string _subject, string _url, string _path)
	{
		shareMessage = _ShareMessage;
		subject = _subject;
		url = _url;
		path = _path;
	}


	public void Share()
	{
		// Pushes the latest SetInfo values, since the platform object kept the empty strings it
		// was built with.
		share.SetInfo (shareMessage, subject, url, path);
		// Uses the path of the last screenshot taken, which is empty until one has been saved.
		share.LoadScreenShot (unityScreenShot.path);
	}
}
