public enum WORD_DIRECTION
{
    /// <summary>
    /// VERTICAL = 0: BonusStarManager steps y when (int)direction == 0.
    /// </summary>
    VERTICAL = 0,
    HOTIZONTAL,
}
