/// <summary>
/// Player animation states NONE, JUMP and EAT, valued 0 to 2.
/// </summary>
public enum PlayerAnimationType
{
    NONE,
    JUMP,
    EAT,
}
