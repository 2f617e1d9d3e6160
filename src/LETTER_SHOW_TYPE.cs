/// <summary>
/// Three display states for a letter: nothing, its back, or the letter itself.
/// </summary>
public enum LETTER_SHOW_TYPE
{
    NONE,
    SHOW_BACK,
    SHOW_LETTER,
}
