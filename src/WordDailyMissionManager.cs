/*
 * Loads the current daily mission into the game data and rebuilds the tile map from it; the rest
 * uses the base behaviour.
 */
using UnityEngine;

public class WordDailyMissionManager : BaseWordManager {
	public WordDailyMissionManager() {
	
	}

	public override void Init() {
		m_gameData = new InGameData();
		m_mapManager = new WordMapManager();

		m_mapManager.Init();
	}

	public override void SetGameData() {
		m_gameData.SetData(Singleton<GameDataManager>.Instance.dailyMission.GetCurrentDailyMissionData());
		
		m_mapManager.ResetData();
		m_mapManager.SetData(m_gameData);
	}

	public override WORD_RESULT CheckWord(string word) {
		return base.CheckWord (word);
	}

	public override void FindWord(string word, WORD_TYPE type) {
		base.FindWord(word, type);
	}

	protected override void CheckAnyAnswerWord() {
		// Marks any unsolved answer whose tiles are now all revealed, for example one completed by
		// hint letters or by crossing words.
		for (int i = 0, cnt = m_gameData.m_listAnswerData.Count; i < cnt; i++) {
			if(!m_gameData.m_listAnswerData[i].isAnswer && m_mapManager.isAnswerWord(m_gameData.m_listAnswerData[i])) {
				m_gameData.m_listAnswerData[i].isAnswer = true;
			}
		}
	}

	public override WordTileData ShowHint() {
		return base.ShowHint();
	}

	public override bool IsEnd() {
		return base.IsEnd();
	}
}
