/// <summary>
/// Video ad state: NONE, PLAY_ON_PLAYGROUND or PLAY_ON_WINDOW_ADVENTURE, valued 0 to 2.
/// </summary>
public enum VideoAdsStatus
{
    NONE,
    PLAY_ON_PLAYGROUND,
    PLAY_ON_WINDOW_ADVENTURE
}
