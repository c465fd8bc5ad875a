/// <summary>
/// Internal scene states MAIN, QUIT_WAIT, QUIT and END, valued 0 to 3 in order.
/// </summary>
enum SCENE_STATE
{
    MAIN, QUIT_WAIT, QUIT, END
}
