/*
 * Places hidden present boxes on letter tiles and reports which boxes a found word opens.
 * SetPresentData picks random, spaced-out tiles, gives each box an item index drawn from the
 * hidden-stage probability table, and gives one box a random reward count of 1 or 2.
 * GetOpenHiddenPresentData switches unopened boxes under a word's tiles to GET_REWARD and returns
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordHiddenItemManager {
	private List<HiddenPresentData> m_listHiddenPresentData = new List<HiddenPresentData>();

	public List<HiddenPresentData> GetListHiddenPresentData { get { return m_listHiddenPresentData; } }

	public void SetPresentData(List<WordTileData> listEnableTile) {
		int totalCount = CalculateHiddenPresentTotalCount(listEnableTile.Count);
		// totalCount is redrawn on each pass, and the inner loop counts it down to zero unless the
		// tiles run out first. The whole placement therefore restarts until a full target count
		// fits. For example, 40 tiles with divide 8 wants 5 boxes; if spacing leaves too few
		// tiles, the pass restarts.
		while(totalCount > 0) {
			totalCount = CalculateHiddenPresentTotalCount(listEnableTile.Count);
			m_listHiddenPresentData.Clear();

			List<WordTileData> listEnableData = new List<WordTileData>(listEnableTile);

			int index = 0;
			while(totalCount > 0 && listEnableData.Count > 0) {
				WordTileData tileData = listEnableData[Random.Range(0, listEnableData.Count)];
				m_listHiddenPresentData.Add(new HiddenPresentData(tileData, GetHiddenPresentItemIndex(), index));
				RemoveNearHiddenPresentData(listEnableData, tileData.x, tileData.y);
				totalCount--;
				index++;
			}
		}

		// 보상 상자 아이템 2개 룰 체크
		if(m_listHiddenPresentData.Count > 0)
			m_listHiddenPresentData[Random.Range(0, m_listHiddenPresentData.Count)].rewardCount = Random.Range(1, 3);
	}

	private int CalculateHiddenPresentTotalCount(int enableCount) {
		// The integer Random.Range excludes its upper bound, so divide is 5 to 10. The count is
		// therefore about a tenth to a fifth of the tiles, and never below 1.
		int divide = Random.Range(5, 11);

		int totalCount = enableCount / divide;
		totalCount = totalCount > 0 ? totalCount : 1;

		return totalCount;
	}

	// 선물상자 주변에는 나오지 않도록 거리를 체크.
	private void RemoveNearHiddenPresentData(List<WordTileData> listEnableTile, int x, int y) {
		// Removes the chosen tile and its four orthogonal neighbours; diagonal tiles stay
		// eligible.
		for (int i = listEnableTile.Count - 1; i >= 0; i--) {
			bool isXNear = (listEnableTile[i].x == x && listEnableTile[i].y <= y + 1 && listEnableTile[i].y >= y - 1);
			bool isYNear = (listEnableTile[i].y == y && listEnableTile[i].x <= x + 1 && listEnableTile[i].x >= x - 1);
			if(isXNear || isYNear)
				listEnableTile.RemoveAt(i);
		}
	}

	private int GetHiddenPresentItemIndex() {
		// Cumulative roll over probability_percent. With rates 50, 30 and 20, a roll of 65 passes
		// 50, stops at 80 and returns the second item's index. If the rates never exceed the roll,
		// 5 is returned.
		int rand = Random.Range(0, 100);
		int accumulateRate = 0;

		for (int i = 0, cnt = Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i < cnt; i++) {
			accumulateRate += Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i].probability_percent;

			if(accumulateRate > rand)
				return Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i].index;
		}

		return 5;
	}

	public List<HiddenPresentData> GetOpenHiddenPresentData(TableWordData tableWordData) {
		List<HiddenPresentData> listData = new List<HiddenPresentData>();

		for (int i = 0, cnt = m_listHiddenPresentData.Count; i < cnt; i++) {
			if(m_listHiddenPresentData[i].state != HiddenPresentData.PRESENT_STATE.NOT_OPEN)
				continue;

			int x = m_listHiddenPresentData[i].x;
			int y = m_listHiddenPresentData[i].y;
			if (isContainLetter(tableWordData, x, y)) {
				m_listHiddenPresentData[i].state = HiddenPresentData.PRESENT_STATE.GET_REWARD;
				listData.Add(m_listHiddenPresentData[i]);
			}
		}

		return listData;
	}

	private bool isContainLetter(TableWordData tableWordData, int x, int y) {
		int startX = tableWordData.x;
		int startY = tableWordData.y;

		for (int i = 0, cnt = tableWordData.word.Length; i < cnt; i++) {
			int targetX = startX + (tableWordData.direction == WORD_DIRECTION.HOTIZONTAL ? i : 0);
			int targetY = startY + (tableWordData.direction == WORD_DIRECTION.VERTICAL ? i : 0);

			if(targetX == x && targetY == y)
				return true;
		}

		return false;
	}
}
