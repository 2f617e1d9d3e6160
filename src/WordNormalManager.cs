/*
 * Loads the current level, rebuilds the tile map, and collects alone words, which are answers that
 * cross no other answer. When an answer becomes fully revealed, it is marked solved and reported
 * to the in-game data manager. IsEnableAloneWord tells callers whether a word is in that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordNormalManager : BaseWordManager {
	public List<GameWordData> m_listAloneWord = new List<GameWordData>();

	public WordNormalManager() {
	
	}

	public override void Init() {
		m_gameData = new InGameData();
		m_mapManager = new WordMapManager();

		m_mapManager.Init();
	}

	public override void SetGameData() {
		m_gameData.SetData(Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData());
		
		m_mapManager.ResetData();
		m_mapManager.SetData(m_gameData);

		SetAloneWordList();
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
				// Among the managers shown, only this one also reports each newly completed word
				// to the game data manager.
				Singleton<GameDataManager>.Instance.ingame.AnswerWord(m_gameData.m_listAnswerData[i].word);
			}
		}
	}

	public override WordTileData ShowHint() {
		return base.ShowHint();
	}

	private void RemoveAloneWordInHint(List<GameWordData> listAnswerData) {
		for (int i = 0, cnt = m_listAloneWord.Count; i < cnt; i++) {
			for (int j = listAnswerData.Count - 1; j >= 0; j--) {
				if(listAnswerData[j].word == m_listAloneWord[i].word) {
					listAnswerData.RemoveAt(j);
					break;
				}
			}
		}
	}

	public override bool IsEnd() {
		return base.IsEnd();
	}

	public bool IsEnableAloneWord(string word) {
		for (int i = 0, cnt = m_listAloneWord.Count; i < cnt; i++) {
			if(m_listAloneWord[i].word == word)
				return true;
		}

		return false;
	}

	private void SetAloneWordList() {
		m_listAloneWord.Clear();

		// Levels already cleared get no alone words, so the list stays empty.
		if(Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData().saveData.isClear) // 일단 풀 클리어 시 첫 번째이면 나오도록 처리
			return;

		// Iterating backwards adds alone words to the list in reverse answer order.
		for (int i = m_gameData.m_listAnswerData.Count - 1; i >= 0; i--) {
			GameWordData sourceWord = m_gameData.m_listAnswerData[i];
			bool isAloneWord = true;
			for (int j = 0, cntj = m_gameData.m_listAnswerData.Count; j < cntj; j++) {
				// The comparison is by word text, so no entry with the same text is checked
				// against the source word.
				if(sourceWord.word == m_gameData.m_listAnswerData[j].word)
					continue;

				if(IsOverlapLetter(sourceWord, m_gameData.m_listAnswerData[j])) {
					isAloneWord = false;
					break;
				}
			}

			if(isAloneWord)
				m_listAloneWord.Add(sourceWord);
		}
	}

	/// <summary>
	/// Compares every cell of a with every cell of b. For example, a HOTIZONTAL a at (2,3) with
	/// length 3 covers (2,3) to (4,3), and it meets a VERTICAL b at (3,1) with length 4 at (3,3).
	/// </summary>
	private bool IsOverlapLetter(GameWordData a, GameWordData b) {
		for (int i = 0, cnt = a.word.Length; i < cnt; i++) {
			int x = a.x + (a.direction == WORD_DIRECTION.HOTIZONTAL ? i : 0);
			int y = a.y + (a.direction == WORD_DIRECTION.VERTICAL ? i : 0);
			for (int j = 0, cntj = b.word.Length; j < cntj; j++) {
				int bx = b.x + (b.direction == WORD_DIRECTION.HOTIZONTAL ? j : 0);
				int by = b.y + (b.direction == WORD_DIRECTION.VERTICAL ? j : 0);

				if(x == bx && y == by)
					return true;
			}
		}

		return false;
	}
}
