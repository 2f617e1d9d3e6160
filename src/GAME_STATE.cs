/// <summary>
/// Lists the phases of a game session, from start effect to end.
/// </summary>
public enum GAME_STATE
{
    EFFECT_START,
    PLAY,
    PAUSE,
    EFFECT_END,
    END,
}
