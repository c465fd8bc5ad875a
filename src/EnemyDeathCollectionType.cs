/// <summary>
/// Twenty-five identifiers in three numbered groups, valued 0 to 24 in order: ten EVENT_BG, eleven
/// ENENT_POINESED and four ENENT_ACTION entries.
/// </summary>
public enum EnemyDeathCollectionType
{
    EVENT_BG_1,
    EVENT_BG_2,
    EVENT_BG_3,
    EVENT_BG_4,
    EVENT_BG_5,
    EVENT_BG_6,
    EVENT_BG_7,
    EVENT_BG_8,
    EVENT_BG_9,
    EVENT_BG_10,

    ENENT_POINESED_1,
    ENENT_POINESED_2,
    ENENT_POINESED_3,
    ENENT_POINESED_4,
    ENENT_POINESED_5,
    ENENT_POINESED_6,
    ENENT_POINESED_7,
    ENENT_POINESED_8,
    ENENT_POINESED_9,
    ENENT_POINESED_10,
    ENENT_POINESED_11,

    ENENT_ACTION_1,
    ENENT_ACTION_2,
    ENENT_ACTION_3,
    ENENT_ACTION_4,
}
