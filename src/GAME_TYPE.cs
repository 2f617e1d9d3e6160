/// <summary>
/// Lists the modes a game can be played in; NORMAL is zero.
/// </summary>
public enum GAME_TYPE
{
    NORMAL = 0,
    DAILY_MISSION,
    HIDDEN_STAGE,
}
