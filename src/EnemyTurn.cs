/// <summary>
/// Enemy facing direction: TURNRIGHT (0) or TURNLEFT (1).
/// </summary>
public enum EnemyTurn
{
    TURNRIGHT,
    TURNLEFT,
}
