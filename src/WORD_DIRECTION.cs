/// <summary>
/// Direction a board word runs from its start cell; VERTICAL is 0.
/// </summary>
public enum WORD_DIRECTION
{
    VERTICAL = 0,
    HOTIZONTAL,
}
