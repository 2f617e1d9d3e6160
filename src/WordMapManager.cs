/*
 * Keeps the fixed-size grid of tiles and converts each word's start position and direction into
 * the tiles it covers. A word's i-th letter sits at (x+i, y) when HOTIZONTAL and at (x, y+i) when
 * VERTICAL. Init allocates the grid once; ResetData clears it, and SetData lays every table word
 * onto it before the answer queries and updates are used.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordMapManager {
	private WordTileData[,] m_arrayWordTile;

	private InGameData m_gameData;

	public WordMapManager() {
	
	}

	public WordTileData[,] GetArrayWordTileData { get { return m_arrayWordTile; } }

	public void Init() {
		m_arrayWordTile = new WordTileData[BaseData.m_maxMapSizeX, BaseData.m_maxMapSizeY];

		for (int i = 0; i < BaseData.m_maxMapSizeX; i++) {
			for (int j = 0; j < BaseData.m_maxMapSizeY; j++) {
				m_arrayWordTile[i, j] = new WordTileData(i, j);
			}
		}
	}

	public void ResetData() {
		for (int i = 0; i < BaseData.m_maxMapSizeX; i++) {
			for (int j = 0; j < BaseData.m_maxMapSizeY; j++) {
				m_arrayWordTile[i, j].SetData(false, false, string.Empty);
			}
		}
	}

	public void SetData(InGameData gameData) {
		m_gameData = gameData;

		SetMapData();
	}

	private void SetMapData() {
		for (int i = 0, cnt = m_gameData.m_tableData.words.Length; i < cnt; i++) {
			int x = m_gameData.m_tableData.words[i].x;
			int y = m_gameData.m_tableData.words[i].y;

			// Pairs table words with answer data by index, so both lists must share the same order
			// and the answer list must be at least as long.
			bool isAnswer = m_gameData.m_listAnswerData[i].isAnswer;
			for (int j = 0, cntj = m_gameData.m_tableData.words[i].word.Length; j < cntj; j++) {
				int mapX = x + (m_gameData.m_tableData.words[i].direction == WORD_DIRECTION.HOTIZONTAL ? j : 0);
				int mapY = y + (m_gameData.m_tableData.words[i].direction == WORD_DIRECTION.VERTICAL ? j : 0);

				// A tile shared by crossing words stays revealed once either word is solved; its
				// letter comes from whichever word is laid last.
				m_arrayWordTile[mapX, mapY].SetData(true, m_arrayWordTile[mapX, mapY].isAnswer ? true : isAnswer, m_gameData.m_tableData.words[i].word[j].ToString());
			}
		}
	}

	public List<WordTileData> GetEnableTile() {
		List<WordTileData> listEnableTile = new List<WordTileData>();

		for (int i = 0; i < BaseData.m_maxMapSizeX; i++) {
			for (int j = 0; j < BaseData.m_maxMapSizeY; j++) {
				if(m_arrayWordTile[i, j].isEnable)
					listEnableTile.Add(m_arrayWordTile[i, j]);
			}
		}

		return listEnableTile;
	}

	public void SetMapTileAnswer(GameWordData wordData) {
		TableWordData tableData = m_gameData.GetTableWordDataByWord(wordData.word);
		int x = tableData.x;
		int y = tableData.y;

		for (int j = 0, cntj = tableData.word.Length; j < cntj; j++) {
			int mapX = x + (tableData.direction == WORD_DIRECTION.HOTIZONTAL ? j : 0);
			int mapY = y + (tableData.direction == WORD_DIRECTION.VERTICAL ? j : 0);

			m_arrayWordTile[mapX, mapY].SetAnswer(true);
		}
	}

	public bool isAnswerWord(GameWordData wordData) {
		// True only when every tile of the word is revealed, whether by finding the word, by
		// crossing words or by hint tiles.
		TableWordData tableData = m_gameData.GetTableWordDataByWord(wordData.word);
		int x = tableData.x;
		int y = tableData.y;

		for (int j = 0, cntj = tableData.word.Length; j < cntj; j++) {
			int mapX = x + (tableData.direction == WORD_DIRECTION.HOTIZONTAL ? j : 0);
			int mapY = y + (tableData.direction == WORD_DIRECTION.VERTICAL ? j : 0);

			if(!m_arrayWordTile[mapX, mapY].isAnswer)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Does no bounds check; x and y must lie inside the grid.
	/// </summary>
	public WordTileData GetMapTileData(int x, int y) {
		return m_arrayWordTile[x, y];
	}

	public void SetMapTileAnswer(int x, int y, bool isAnswer) {
		m_arrayWordTile[x, y].SetAnswer(isAnswer);
	}
}
