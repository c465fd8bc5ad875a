/// <summary>
/// Callbacks an implementer receives when a game is won or lost.
/// </summary>
public interface IGameWinLose
{
    void OnGameWin();
    void OnGameLose();
}
