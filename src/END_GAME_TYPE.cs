/// <summary>
/// Lists the ways a game can end, with NONE as zero.
/// </summary>
public enum END_GAME_TYPE
{
    NONE = 0,
    LEVEL_CLEAR_FIRST,
    LEVEL_CLEAR_ALREADY,
    THEME_CLREAR_FIRST,
    THEME_CLREAR_ALREADY,
    ALL_THEME_CLEAR,
}
