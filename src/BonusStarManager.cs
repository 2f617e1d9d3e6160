/*
 * Places a pooled coin item on each letter cell of the given alone words, tracks their answer
 * state and flies the coins to a target once a word is answered. SetData returns earlier items to
 * the pool, then builds new ones. ShowItem displays them, AnswerLetter marks a single cell, and
 * AnswerWord marks a whole word and starts PlayMoveCoin, which staggers one MoveStar flight per
 * item. m_coinItemCount counts flights still in progress, and the star-coin state in
 * GameDataManager stays true until the last one lands.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BonusStarManager : MonoBehaviour {

	public Transform m_transRootStar = null;
	public Transform m_transRootCoin = null;
	public Transform m_transTargetCoin;
	/// <summary>
	/// Number of MoveStar coroutines in flight: raised at each start and lowered at each end, so
	/// zero means every started coin has landed.
	/// </summary>
	private int m_coinItemCount;

	/// <summary>
	/// One entry per alone word, in the order given to SetData.
	/// </summary>
	private List<BonusStarData> m_listStarData = new List<BonusStarData>();

	private void OnDisable() {
		ResetData();
		// Flights stop with this object, so their count and the star-coin state are cleared too.
		m_coinItemCount = 0;
		Singleton<GameDataManager>.Instance.ingame.SetPlayStarCoinState( false );
	}

	public void Init() {

	}

	public void SetData(List<GameWordData> listAloneWord, WordTileData[,] arrayTileData, TableLevelData tableLevelData) {
		ResetData();

		SetStarData( listAloneWord, arrayTileData, tableLevelData);
	}

	/// <summary>
	/// Pushes every item still listed back to the pool before clearing. Items that already flew
	/// were pushed and removed from their list by MoveStar, so they are not pushed twice.
	/// </summary>
	private void ResetData(){
		for(int i = 0, icount = m_listStarData.Count; i < icount; i++) {
			for(int j = 0, jcount = m_listStarData[i].listStarItemData.Count; j < jcount; j++ ) {
				PoolingManager.Instance.PushLetterCoinItem(m_listStarData[i].listStarItemData[j].letterCoinItem);
			}
		}

		m_listStarData.Clear();
	}

	private void SetStarData(List<GameWordData> listAloneWord, WordTileData[,] arrayTileData, TableLevelData tableLevelData) {
		// Centers the grid on the root. For width 5, halfX is 2, so x = 0..4 maps to -2..2 tile
		// widths.
		float halfX = (tableLevelData.width - 1)/2f;
		float halfy = (tableLevelData.height - 1)/2f;

		for(int i = 0, icount = listAloneWord.Count; i < icount; i++) {
			BonusStarData starData = new BonusStarData(listAloneWord[i]);
			m_listStarData.Add( starData );

			for(int j = 0, jcount = listAloneWord[i].word.Length; j < jcount; j++) {
				// Horizontal words advance in x, vertical words in y.
				int x = listAloneWord[i].x + ((listAloneWord[i].direction == WORD_DIRECTION.HOTIZONTAL) ? j : 0);
				int y = listAloneWord[i].y + ((listAloneWord[i].direction == WORD_DIRECTION.VERTICAL) ? j : 0);

				LetterCoinItem item = PoolingManager.Instance.PopLetterCoinItem();
				item.gameObject.name = "star_"+x+" / "+y;
				item.transform.SetParent(m_transRootStar);
				// Rows grow downward on screen, hence the negative factor; the tile size is the
				// column and row spacing.
				item.SetPosition( new Vector3((BaseData.m_tileSizeX*(x - halfX)),(-BaseData.m_tileSizeY*(y - halfy)),0) );
				item.transform.localEulerAngles = Vector3.zero;
				item.transform.localScale = Vector3.one;
				item.Init(m_transTargetCoin.localPosition, m_transRootCoin);

				// Each word gets its own item for every letter, so a cell covered by two words
				// would hold two items. arrayTileData is indexed [x, y].
				starData.listStarItemData.Add( new BonusStarItemData(x,y,item, listAloneWord[i].isAnswer, arrayTileData[x,y].isAnswer ) );
			}
		}
	}

	/// <summary>
	/// Shows each item in its stored state, and answered items also start their up-down loop.
	/// </summary>
	public void ShowItem() {
		for(int i = 0, icount = m_listStarData.Count; i < icount; i++) {
			for(int j = 0, jcount = m_listStarData[i].listStarItemData.Count; j < jcount; j++ ) {
				m_listStarData[i].listStarItemData[j].letterCoinItem.SetItem( m_listStarData[i].listStarItemData[j].answerState );

				if( m_listStarData[i].listStarItemData[j].answerState == BonusStarItemData.BONUS_STAR_STATE.ANSWER ) {
					m_listStarData[i].listStarItemData[j].letterCoinItem.UpDownLoopCoin();
				}
			}
		}
	}

	/// <summary>
	/// Marks the first item found at (x, y), searching words in list order, and returns true. Only
	/// that first match changes. Returns false when no bonus word covers the cell.
	/// </summary>
	public bool AnswerLetter(int x, int y) {
		for(int i = 0, icount = m_listStarData.Count; i < icount; i++) {
			for(int j = 0, jcount = m_listStarData[i].listStarItemData.Count; j < jcount; j++ ) {
				if(m_listStarData[i].listStarItemData[j].x == x && m_listStarData[i].listStarItemData[j].y == y) {
					m_listStarData[i].listStarItemData[j].answerState = BonusStarItemData.BONUS_STAR_STATE.ANSWER;
					m_listStarData[i].listStarItemData[j].letterCoinItem.SetItem( m_listStarData[i].listStarItemData[j].answerState );
					m_listStarData[i].listStarItemData[j].letterCoinItem.UpDownLoopCoin();
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// True when every item of the word covering (x, y) is answered. Because MoveStar removes items
	/// as they land, a word whose list has emptied also counts as answered.
	/// </summary>
	public bool IsAnswerSuccess(int x, int y) {
		BonusStarData starData = GetStarDataByLetterPosi(x, y);

		for(int i = 0, icount = starData.listStarItemData.Count; i < icount; i++) {
			if( starData.listStarItemData[i].answerState != BonusStarItemData.BONUS_STAR_STATE.ANSWER ) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns the first word, in list order, whose items include (x, y), or null when none does.
	/// </summary>
	public BonusStarData GetStarDataByLetterPosi(int x, int y) {
		for(int i = 0, icount = m_listStarData.Count; i < icount; i++) {
			for(int j = 0, jcount = m_listStarData[i].listStarItemData.Count; j < jcount; j++ ) {
				if(m_listStarData[i].listStarItemData[j].x == x && m_listStarData[i].listStarItemData[j].y == y ) {
					return m_listStarData[i];
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Only ANSWER_SUCCESS pays out. The first word with matching text is marked, its items are set
	/// to answered, and the coroutine waits for its coin flights to be launched. Later words with
	/// the same text are not touched because of the break.
	/// </summary>
	public IEnumerator AnswerWord(string word, WORD_RESULT result) {
		if(result != WORD_RESULT.ANSWER_SUCCESS) {
			yield break;
		}

		for(int i = 0, icount = m_listStarData.Count; i < icount; i++) {
			if( m_listStarData[i].word == word ) {
				m_listStarData[i].isAnswer = true;

				for(int j = 0, jcount = m_listStarData[i].listStarItemData.Count; j < jcount; j++ ) {
					// Items already answered, for example by a hint, keep their state and are not
					// refreshed.
					if( m_listStarData[i].listStarItemData[j].answerState == BonusStarItemData.BONUS_STAR_STATE.ANSWER) {
						continue;
					}

					m_listStarData[i].listStarItemData[j].answerState = BonusStarItemData.BONUS_STAR_STATE.ANSWER;
					m_listStarData[i].listStarItemData[j].letterCoinItem.SetItem( m_listStarData[i].listStarItemData[j].answerState );
				}

				yield return StartCoroutine( PlayMoveCoin( m_listStarData[i] ) );
				break;
			}
		}
	}

	/// <summary>
	/// Starts one flight per item, 0.1 s apart, without waiting for them, then shows the coin
	/// particle after a further 1 s. For a 4-letter word the particle appears 0.4 + 1.0 = 1.4 s
	/// after the first flight starts.
	/// </summary>
	private IEnumerator PlayMoveCoin(BonusStarData starData) {
		Singleton<GameDataManager>.Instance.ingame.SetPlayStarCoinState( true );

		for(int i = 0, icount = starData.listStarItemData.Count; i < icount; i++) {
			StartCoroutine(MoveStar(starData, starData.listStarItemData[i]));
			yield return new WaitForSeconds( 0.1f );
		}

		yield return new WaitForSeconds( 1.0f );
		Singleton<GameDataManager>.Instance.common.ShowCoinParticle();
	}

	private IEnumerator MoveStar(BonusStarData starData, BonusStarItemData itemData) {
		// Raised before the first yield, so a flight that ends early cannot clear the star-coin
		// state while later flights are still running.
		m_coinItemCount++;

		yield return StartCoroutine(itemData.letterCoinItem.UpDown());
		yield return StartCoroutine(itemData.letterCoinItem.MoveCoin());
		SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COIN);

		// Each landed item adds one coin to both the stored total and the UI total.
		Singleton <GameDataManager> .Instance.common.AddCoin(1);
		Singleton <GameDataManager> .Instance.common.AddUICoin(1);

		PoolingManager.Instance.PushLetterCoinItem(itemData.letterCoinItem);
		// Removing the landed item from its list keeps ResetData from pushing it to the pool a
		// second time.
		starData.listStarItemData.Remove(itemData);

		m_coinItemCount--;
		if(m_coinItemCount == 0) {
			Singleton<GameDataManager>.Instance.ingame.SetPlayStarCoinState( false );
		}
	}

}
