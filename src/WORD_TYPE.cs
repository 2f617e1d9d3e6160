/// <summary>
/// Word kinds; sprite paths use the member name, as WordTypeIcon_EXTRA.
/// </summary>
public enum WORD_TYPE
{
    ANSWER,
    EXTRA,
    EVENT,
}
