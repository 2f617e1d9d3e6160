/*
 * Holds one puzzle's word data and its tile map, and answers questions about guesses, hints and
 * completion. Init must run first, because it creates the InGameData and WordMapManager that every
 * other method reads. SetGameData is empty here; subclasses use it to load a level into both.
 * FindWord and ShowHint reveal tiles and then call CheckAnyAnswerWord, a hook that subclasses use
 * to mark words whose tiles are all revealed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseWordManager {
	protected InGameData m_gameData;
	protected WordMapManager m_mapManager;

	public InGameData GetGameData { get { return m_gameData; } }
	public WordTileData[,] GetArrayWordTileData { get { return m_mapManager.GetArrayWordTileData; } }

	public virtual void Init() {
		m_gameData = new InGameData();
		m_mapManager = new WordMapManager();

		m_mapManager.Init();
	}

	public virtual void SetGameData() {

	}

	/// <summary>
	/// The lookup order sets priority: a word found in several lists reports as ANSWER first, then
	/// EXTRA, then EVENT, then impure. Within each list, isAnswer separates words already found
	/// from words found just now.
	/// </summary>
	public virtual WORD_RESULT CheckWord(string word) {
		GameWordData getData = m_gameData.GetWordData(word, WORD_TYPE.ANSWER);
		if(getData != null) {
			if(getData.isAnswer)
				return WORD_RESULT.ANSWER_ALREADY;
			else
				return WORD_RESULT.ANSWER_SUCCESS;
		}

		getData = m_gameData.GetWordData(word, WORD_TYPE.EXTRA);
		if(getData != null) {
			if(getData.isAnswer)
				return WORD_RESULT.EXTRA_ALREADY;
			else
				return WORD_RESULT.EXTRA_SUCCESS;
		}

		getData = m_gameData.GetWordData(word, WORD_TYPE.EVENT);
		if(getData != null) {
			if(getData.isAnswer)
				return WORD_RESULT.EVENT_ALREADY;
			else
				return WORD_RESULT.EVENT_SUCCESS;
		}

		if(m_gameData.m_listImpure.Contains(word))
			return WORD_RESULT.IMPURE_SUCCESS;

		return WORD_RESULT.NOT_MATCH;
	}

	public virtual void FindWord(string word, WORD_TYPE type) {
		GameWordData getData = m_gameData.GetWordData(word, type);
		// Expects the word to exist in that type's list, such as a word that CheckWord already
		// matched; otherwise getData is null.
		getData.isAnswer = true;

		if(type == WORD_TYPE.ANSWER) {
			m_mapManager.SetMapTileAnswer(getData);

			CheckAnyAnswerWord();
		}
	}

	protected virtual void CheckAnyAnswerWord() {

	}

	public virtual WordTileData ShowHint() {
		List<WordTileData> listEnableHint = new List<WordTileData>();

		List<GameWordData> listAnswerData = m_gameData.GetWordListByType(WORD_TYPE.ANSWER);
		// Scans letter positions outward. Pass i collects the i-th tile of each unsolved answer
		// and stops at the first pass that finds an unrevealed tile, so hints favour early
		// letters. For example, if every first letter is already shown, pass 1 tries the second
		// letters. Only the first 10 positions are tried.
		for (int i = 0; listEnableHint.Count == 0 && i < 10; i++) {
			for (int j = 0, cntj = listAnswerData.Count; j < cntj; j++) {
				if(listAnswerData[j].isAnswer)
					continue;

				if(listAnswerData[j].word.Length <= i)
					continue;

				int x = listAnswerData[j].x + (listAnswerData[j].direction == WORD_DIRECTION.HOTIZONTAL ? i : 0);
				int y = listAnswerData[j].y + (listAnswerData[j].direction == WORD_DIRECTION.VERTICAL ? i : 0);

				WordTileData data = m_mapManager.GetMapTileData(x, y);
				if(!data.isAnswer)
					listEnableHint.Add(data);
			}
		}

		if(listEnableHint.Count == 0)
			return null;

		WordTileData randomTile = listEnableHint[Random.Range(0, listEnableHint.Count)];
		m_mapManager.SetMapTileAnswer(randomTile.x, randomTile.y, true);

		CheckAnyAnswerWord();

		return randomTile;
	}

	public GameWordData GetNotAnySolvedWord() {
		List<GameWordData> listEnableData = new List<GameWordData>();
		for (int i = 0, cnt = m_gameData.m_listAnswerData.Count; i < cnt; i++) {
			if(!m_gameData.m_listAnswerData[i].isAnswer)
				listEnableData.Add(m_gameData.m_listAnswerData[i]);
		}

		return listEnableData[Random.Range(0, listEnableData.Count)];
	}

	public virtual bool IsEnd() {
		List<GameWordData> listAnswerData = m_gameData.GetWordListByType(WORD_TYPE.ANSWER);
		for (int i = 0, cnt = listAnswerData.Count; i < cnt; i++) {
			if(!listAnswerData[i].isAnswer)
				return false;
		}

		return true;
	}
}
