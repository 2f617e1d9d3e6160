/*
 * Collects the answer words that share no grid cell with any other answer, and leaves the list
 * empty when the current level's save data is already marked clear. SetData rebuilds the list from
 * scratch on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class AloneWordManager
{
	public List<GameWordData> m_listAloneWord = new List<GameWordData>();

	public void SetData(InGameData ingameData)
	{
		ResetData();
		SetAloneWordList(ingameData);
	}

	void ResetData()
	{
		m_listAloneWord.Clear();
	}

	void SetAloneWordList(InGameData ingameData)
	{
		m_listAloneWord.Clear();

		if (Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData().saveData.isClear)
			return;

		for (int i = ingameData.m_listAnswerData.Count - 1; i >= 0; --i)
		{
			GameWordData wordData = ingameData.m_listAnswerData[i];

			bool isAlone = true;
			for (int j = 0, jMax = ingameData.m_listAnswerData.Count; j < jMax; ++j)
			{
				// Answers with the same text are skipped, so a word is never tested against
				// itself.
				if (wordData.word == ingameData.m_listAnswerData[j].word)
					continue;

				if (IsOverlapLetter(wordData, ingameData.m_listAnswerData[j]))
				{
					isAlone = false;
					break;
				}
			}

			if (isAlone)
				m_listAloneWord.Add(wordData);
		}
	}

	bool IsOverlapLetter(GameWordData a, GameWordData b)
	{
		for (int i = 0, iMax = a.word.Length; i < iMax; ++i)
		{
			// A horizontal word at (2,3) of length 3 covers (2,3), (3,3) and (4,3), and any cell
			// it shares with the other word counts as overlap.
			var aX = a.x + (a.direction == WORD_DIRECTION.HOTIZONTAL ? i : 0);
			var aY = a.y + (a.direction == WORD_DIRECTION.VERTICAL ? i : 0);

			for (int j = 0, jMax = b.word.Length; j < jMax; ++j)
			{
				var bX = b.x + (b.direction == WORD_DIRECTION.HOTIZONTAL ? j : 0);
				var bY = b.y + (b.direction == WORD_DIRECTION.VERTICAL ? j : 0);

				if (aX == bX && aY == bY)
					return true;
			}
		}

		return false;
	}
}
