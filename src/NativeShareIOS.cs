/*
 * Shares on iOS by passing text, subject, url and an image path to native functions linked into
 * the app through __Internal P/Invoke. SetInfo stores the strings. LoadScreenShot sends the stored
 * path field rather than its argument, so the image comes from the last SetInfo call.
 */
using System.Runtime.InteropServices;
using UnityEngine;


public class NativeShareIOS : INativeShare {
	public string shareMessage = string.Empty;
	public string subject = string.Empty;

	public string url = string.Empty;
	public string path = string.Empty;

	public NativeShareIOS(string _ShareMessage, string _subject, string _url, string _path)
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
		CallSocialShareRoutine ( shareMessage , subject , url , this.path);
	}


	/// <summary>
	/// These are resolved from the app binary itself, so they exist only where native code that
	/// provides them is linked in.
	/// </summary>
	[DllImport ("__Internal")] private static extern void showAlertMessage (ref ConfigStruct conf);
	[DllImport ("__Internal")] private static extern void showSocialSharing (ref SocialSharingStruct conf);

	public void CallSocialShare (string title, string message)
	{
		ConfigStruct conf = new ConfigStruct();
		conf.title  = title;
		conf.message = message;
		showAlertMessage( ref conf );
	}

	public static void CallSocialShareAdvanced(string defaultTxt, string subject, string url, string img)
	{
		// Structs lay out their fields sequentially by default, so the field order of
		// SocialSharingStruct is the layout the native side receives and must stay as it is.
		SocialSharingStruct conf = new SocialSharingStruct();
		conf.text = defaultTxt;
		conf.url = url;
		conf.image = img;
		conf.subject = subject;
		showSocialSharing(ref conf);
	}

	public void CallSocialShareRoutine(string ShareMessage, string subject, string url, string path)
	{
			CallSocialShareAdvanced(ShareMessage , subject, url, path);
	}


	public struct ConfigStruct {
		public string title;
		public string message;
	}


	public struct SocialSharingStruct
	{
		public string text;
		public string url;
		public string image;
		public string subject;

	}
}
