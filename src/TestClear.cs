/*
 * Gives two inspector checkboxes for debugging. Each frame, a ticked box is cleared and then runs
 * its action, so every tick fires once. Both actions add a fixed word to the event collection.
 */
using UnityEngine;

public class TestClear : MonoBehaviour
{
    public bool clearGame;
    public bool addEventWord;

    void Update()
    {
        if (this.clearGame)
        {
            clearGame = false;
            this.Clear();
        }

        if (this.addEventWord)
        {
            addEventWord = false;
            this.AddEventWord();
        }
    }

    void Clear()
    {
        Singleton<GameDataManager>.Instance.collect.AddCollectWord(WORD_TYPE.EVENT, "AS");
    }

    void AddEventWord()
    {
        Singleton<GameDataManager>.Instance.collect.AddCollectWord(WORD_TYPE.EVENT, "asd");
    }
}
