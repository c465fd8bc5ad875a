/// <summary>
/// Player facing direction: TURNRIGHT (0) or TURNLEFT (1).
/// </summary>
public enum PlayerTurn
{
    TURNRIGHT,
    TURNLEFT,
}
