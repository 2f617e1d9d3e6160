/*
 * Holds the word state of one play session. SetData copies a level table's answer words (with
 * their grid position and direction), extra words, event words and impure strings into fresh
 * lists. Each copied word is marked found or not from save data, and a daily mission marks none as
 * found. GetWordListByType maps a WORD_TYPE to one of the three GameWordData lists, and
 * GetWordData searches that list by text. GetTableWordDataByWord reads m_tableData directly, so
 * SetData must run before it.
 */
using System.Collections.Generic;

/// <summary>
/// One word plus whether it already counts as found; x, y and direction are only filled by the
/// TableWordData constructor.
/// </summary>
public class GameWordData
{
	public string word;
	public bool isAnswer;
	public int x;
	public int y;
	public WORD_DIRECTION direction;

    /// <summary>
    /// Used for extra and event words, which are bare strings, so x, y and direction keep their
    /// default values.
    /// </summary>
    public GameWordData(string word, bool isAnswer)
	{
        this.word = word;
        this.isAnswer = isAnswer;
	}

    public GameWordData(TableWordData tableData, bool isAnswer)
    {
        this.word = tableData.word;
        this.x = tableData.x;
        this.y = tableData.y;
        this.direction = tableData.direction;
        this.isAnswer = isAnswer;
    }
}

public class InGameData
{
	public TableLevelData m_tableData;

	/// <summary>
	/// Answer, extra and event lists are rebuilt on every SetData call, so references handed out
	/// earlier point at the cleared lists.
	/// </summary>
	public List<GameWordData> m_listAnswerData = new List<GameWordData>();
    public List<GameWordData> m_listExtraData = new List<GameWordData>();
    public List<GameWordData> m_listEventData = new List<GameWordData>();
	public List<string> m_listImpure = new List<string>();

    public void SetData(GameLevelData gameLevelData) 
    {
		m_listAnswerData.Clear();
        m_listExtraData.Clear();
        m_listEventData.Clear();
        m_listImpure.Clear();

		m_tableData = gameLevelData.tableData;

		TableWordData[] words = m_tableData.words;
		for (int i = 0, max = words.Length; i < max; i++)
		{
            // An answer is pre-found only if the save lists it and the level is not cleared; for
            // example a cleared level whose save holds "CAT" still starts with "CAT" unfound, so a
            // replay asks for every answer again.
            GameWordData gameWordData = new GameWordData(words[i], gameLevelData.saveData.answer.Contains(words[i].word) == true && gameLevelData.saveData.isClear == false);
			m_listAnswerData.Add(gameWordData);
		}

        for (int i = 0, max = m_tableData.extras.Count; i < max; i++)
        {
            // Extras and events keep their saved found state even on a cleared level, unlike
            // answers.
            GameWordData gameWordData = new GameWordData(m_tableData.extras[i], gameLevelData.saveData.extra.Contains(m_tableData.extras[i]));
            m_listExtraData.Add(gameWordData);
        }

        for (int i = 0, max = m_tableData.events.Count; i < max; i++)
        {
            GameWordData gameWordData = new GameWordData(m_tableData.events[i], gameLevelData.saveData.events.Contains(m_tableData.events[i]));
            m_listEventData.Add(gameWordData);
        }

        for (int i = 0, max = m_tableData.impure.Count; i < max; i++)
        {
            m_listImpure.Add(m_tableData.impure[i]);
        }
    }

    public void SetData(GameDailyMissionData dailyMissionData)
    {
        // The daily-mission overload ignores any save data: every answer, extra and event starts
        // unfound.
        m_listAnswerData.Clear();
        m_listExtraData.Clear();
        m_listEventData.Clear();
        m_listImpure.Clear();
        
        m_tableData = dailyMissionData.tableData;
        
        TableWordData[] words = m_tableData.words;
        for (int i = 0, max = words.Length; i < max; i++)
        {
            GameWordData gameWordData = new GameWordData(words[i], false);
            m_listAnswerData.Add(gameWordData);
        }
        
        for (int i = 0, max = m_tableData.extras.Count; i < max; i++)
        {
            GameWordData gameWordData = new GameWordData(m_tableData.extras[i], false);
            m_listExtraData.Add(gameWordData);
        }
        
        for (int i = 0, max = m_tableData.events.Count; i < max; i++)
        {
            GameWordData gameWordData = new GameWordData(m_tableData.events[i], false);
            m_listEventData.Add(gameWordData);
        }
        
        for (int i = 0, max = m_tableData.impure.Count; i < max; i++)
        {
            m_listImpure.Add(m_tableData.impure[i]);
        }
    }

	/// <summary>
	/// Returns the first entry whose text equals word exactly (ordinal, case-sensitive string
	/// comparison), or null if none matches.
	/// </summary>
	public GameWordData GetWordData(string word, WORD_TYPE type)
	{
		List<GameWordData> words = GetWordListByType(type);
		for (int i = 0, max = words.Count; i < max; i++)
		{
			if (words[i].word == word)
			{
				return words[i];
			}
		}

		return null;
	}

    /// <summary>
    /// Only ANSWER, EXTRA and EVENT map to a list; any other WORD_TYPE gives null.
    /// </summary>
    public List<GameWordData> GetWordListByType(WORD_TYPE type)
	{
		switch(type)
		{
		case WORD_TYPE.ANSWER:
			return m_listAnswerData;
		case WORD_TYPE.EXTRA:
			return m_listExtraData;
        case WORD_TYPE.EVENT:
            return m_listEventData;
		}

		return null;
	}

	/// <summary>
	/// Searches only the table's answer words, returning the table entry with its position rather
	/// than the session's GameWordData.
	/// </summary>
	public TableWordData GetTableWordDataByWord(string word)
	{
		for (int i = 0, max = m_tableData.words.Length; i < max; i++)
		{
			if (m_tableData.words[i].word == word)
			{
				return m_tableData.words[i];
			}
		}

		return null;
	}
}
