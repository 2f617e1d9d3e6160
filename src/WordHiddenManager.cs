/*
 * Loads the current level, builds the tile map, and then passes the map's enabled tiles to a
 * WordHiddenItemManager, which places presents on them. Hints here skip tiles that hold a present.
 * GetOpenHiddenPresentData maps a found word to the presents its tiles uncover. Init must run
 * before SetGameData, which needs the item manager that Init creates.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordHiddenManager : BaseWordManager {
	private WordHiddenItemManager m_hiddenItemManager;
	public List<HiddenPresentData> GetListHiddenPresentData { get { return m_hiddenItemManager.GetListHiddenPresentData; } }

	public WordHiddenManager() {
	
	}

	public override void Init() {
		m_gameData = new InGameData();
		m_mapManager = new WordMapManager();

		m_mapManager.Init();
		m_hiddenItemManager = new WordHiddenItemManager();
	}

	public override void SetGameData() {
		m_gameData.SetData(Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData());
		
		m_mapManager.ResetData();
		m_mapManager.SetData(m_gameData);

		// Must follow SetData, because tiles are only marked enabled once the level's words are
		// laid onto the map.
		m_hiddenItemManager.SetPresentData(m_mapManager.GetEnableTile());
	}

	public override WORD_RESULT CheckWord(string word) {
		return base.CheckWord (word);
	}

	public override void FindWord(string word, WORD_TYPE type) {
		base.FindWord(word, type);
	}

	protected override void CheckAnyAnswerWord() {
		for (int i = 0, cnt = m_gameData.m_listAnswerData.Count; i < cnt; i++) {
			if(!m_gameData.m_listAnswerData[i].isAnswer && m_mapManager.isAnswerWord(m_gameData.m_listAnswerData[i])) {
				m_gameData.m_listAnswerData[i].isAnswer = true;
			}
		}
	}

	public override WordTileData ShowHint() {
		List<WordTileData> listEnableHint = new List<WordTileData>();

		List<GameWordData> listAnswerData = m_gameData.GetWordListByType(WORD_TYPE.ANSWER);
		// Uses the same letter-position scan as the base hint, but over 12 positions, and removes
		// present tiles after each pass. A pass that found only present tiles leaves the list
		// empty, so the search moves on to the next position.
		for (int i = 0; listEnableHint.Count == 0 && i < 12; i++) {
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

			RemovePresentTileInHintList(listEnableHint);
		}

		if(listEnableHint.Count == 0)
			return null;

		WordTileData randomTile = listEnableHint[Random.Range(0, listEnableHint.Count)];
		m_mapManager.SetMapTileAnswer(randomTile.x, randomTile.y, true);

		CheckAnyAnswerWord();

		return randomTile;
	}

	private void RemovePresentTileInHintList(List<WordTileData> listEnableHint) {
		// Iterates backwards so that RemoveAt does not shift entries still to be checked; break
		// stops at the first matching present.
		for (int i = listEnableHint.Count - 1; i >= 0; i--) {
			for (int j = 0, cntj = m_hiddenItemManager.GetListHiddenPresentData.Count; j < cntj; j++) {
				if(listEnableHint[i].x == m_hiddenItemManager.GetListHiddenPresentData[j].x && listEnableHint[i].y == m_hiddenItemManager.GetListHiddenPresentData[j].y) {
					listEnableHint.RemoveAt(i);
					break;
				}
			}
		}
	}

	public override bool IsEnd() {
		return base.IsEnd();
	}

	public List<HiddenPresentData> GetOpenHiddenPresentData(string word) {
		TableWordData tableWordData = m_gameData.GetTableWordDataByWord(word);
		
		return m_hiddenItemManager.GetOpenHiddenPresentData(tableWordData);
	}
}
