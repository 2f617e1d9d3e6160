/// <summary>
/// One bonus star on a letter of a word that crosses no other word.
/// </summary>
public class BonusStarItemData
{
    public enum BONUS_STAR_STATE
    {
        NONE,
        NOT_ANSWER,
        ANSWER,
    }

    public int x;
    public int y;
    public LetterCoinItem letterCoinItem;
    public BONUS_STAR_STATE answerState;

    /// <summary>
    /// A word already answered has paid its stars (none shown); a tile already shown by a hint
    /// holds a coin waiting for the word; otherwise a star.
    /// </summary>
    public BonusStarItemData(int x, int y, LetterCoinItem letterCoinItem, bool isWordAnswer, bool isTileAnswer)
    {
        this.x = x;
        this.y = y;
        this.letterCoinItem = letterCoinItem;
        if(isWordAnswer)
            this.answerState = BONUS_STAR_STATE.NONE;
        else if(isTileAnswer)
            this.answerState = BONUS_STAR_STATE.ANSWER;
        else
            this.answerState = BONUS_STAR_STATE.NOT_ANSWER;
    }
}
