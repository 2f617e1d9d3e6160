/// <summary>
/// Holds eight achievement identifier strings as compile-time constants. Code that reports an
/// achievement refers to it by a named field rather than a string literal, so a change to an
/// identifier is made here once.
/// </summary>
public static class GPGSIds
{
    public const string achievement_veteran = "ACHIEVEMENT_ID_VETERAN";
    public const string achievement_senior = "ACHIEVEMENT_ID_SENIOR";
    public const string achievement_expert = "ACHIEVEMENT_ID_EXPERT";
    public const string achievement_beginner = "ACHIEVEMENT_ID_BEGINNER";
    public const string achievement_rookie = "ACHIEVEMENT_ID_ROOKIE";
    public const string achievement_junior = "ACHIEVEMENT_ID_JUNIOR";
    public const string achievement_god_of_chef = "ACHIEVEMENT_ID_GOD_OF_CHEF";
    public const string achievement_king_of_chef = "ACHIEVEMENT_ID_KING_OF_CHEF";
}
