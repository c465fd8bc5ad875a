/// <summary>
/// Contract for a share target that takes a message, subject, link and path, and loads a
/// screenshot.
/// </summary>
public interface INativeShare
{
    void LoadScreenShot(string path);
    void SetInfo(string _ShareMessage, string _subject, string _url, string _path);
}
