/// <summary>
/// Twelve enemy kinds valued 0 to 11; NORMAL is an alias equal to ENEMY_1.
/// </summary>
public enum EnemyType
{
    ENEMY_1,
    ENEMY_2,
    ENEMY_3,
    ENEMY_4,
    ENEMY_5,
    ENEMY_6,
    ENEMY_7,
    ENEMY_8,
    ENEMY_9,
    ENEMY_10,
    ENEMY_11,
    ENEMY_12,
    NORMAL = ENEMY_1,
}
