/*
 * Holds one bonus word's coin items, copying the word and its answered flag from the given
 * GameWordData, with items added afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusStarData {
	public List<BonusStarItemData> listStarItemData;
	public string word;
	public bool isAnswer;

	public BonusStarData(GameWordData wordData) {
		listStarItemData = new List<BonusStarItemData>();
		word = wordData.word;
		isAnswer = wordData.isAnswer;

	}	
}
