/*
 * Runs the daily mission mode. Awake creates a WordDailyMissionManager, and NewGame loads its data
 * into the controller and map, then plays the start effect. InputWord checks a word, records hits
 * and plays a sound, then AnswerEffect passes the result to the controller, monitor, map and
 * exclamation. When the word manager reports the end, the level is cleared and EndGame opens the
 * clear popup. Hints spend coins to reveal one letter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DailyMissionGameManager : BaseGameManager {

	protected override void Awake() {
		// Init runs before base.Awake, so m_wordManager exists before anything else in the object
		// uses it.
		Init ();

		base.Awake();

	}

	protected override void Init() {
		m_wordManager = new WordDailyMissionManager();
		m_wordManager.Init();

		base.Init();
	}

	public override void NewGame() {
		// NewGame asks the word manager for fresh game data, while RelayGame skips that and
		// rebuilds the views from the current data.
		m_wordManager.SetGameData();

		m_effectManager.SetButtonState( false );
		m_controllerManager.SetLevelData( m_wordManager.GetGameData, false );
		m_mapManager.SetLevelData( m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData );
		
		StartCoroutine(PlayNewGameStartEffect());
	}

	public override void RelayGame() {
		m_controllerManager.SetLevelData( m_wordManager.GetGameData, false );
		m_mapManager.SetLevelData( m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData );

		StartCoroutine(PlayNewGameStartEffect());
	}

	/// <summary>
	/// Unlike the base regame effect, this waits for the controller's start effect too, though PLAY
	/// is already set before that effect starts.
	/// </summary>
	protected override IEnumerator PlayNewGameStartEffect() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_START );
		yield return StartCoroutine( m_mapManager.PlayStartEffect() );
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.PLAY );
		yield return StartCoroutine( m_controllerManager.PlayStartEffect() );
	}

	public override void SetMonitorText(string text) {
		m_monitorManager.SetText(text);
	}

	public override void InputWord(string word) {
		if(string.IsNullOrEmpty(word)) {
			return;
		}
		WORD_RESULT wordResult = m_wordManager.CheckWord(word);

		// Only the three success results record the word. Failed and repeated words just play the
		// mismatch sound, yet every result still goes to AnswerEffect.
		switch (wordResult) {
			case WORD_RESULT.ANSWER_SUCCESS :				
				m_wordManager.FindWord( word, WORD_TYPE.ANSWER );
				SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);

				break;
			case WORD_RESULT.EXTRA_SUCCESS :
				m_wordManager.FindWord( word, WORD_TYPE.EXTRA );
				SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.WORDCOLLECT);
				break;
			case WORD_RESULT.EVENT_SUCCESS :
				m_wordManager.FindWord( word, WORD_TYPE.EVENT );
				SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.WORDCOLLECT);
				break;
			case WORD_RESULT.NOT_MATCH :
			case WORD_RESULT.IMPURE_SUCCESS :
				SoundManager.Instance.PlayNotMatchWord();
				break;
			case WORD_RESULT.ANSWER_ALREADY :
			case WORD_RESULT.EXTRA_ALREADY :
			case WORD_RESULT.EVENT_ALREADY :
				SoundManager.Instance.PlayNotMatchWord();
				break;
		}

		StartCoroutine(AnswerEffect(word, wordResult));
	}

	private IEnumerator AnswerEffect(string word, WORD_RESULT result) {
		// The end is checked before the effects, at the moment the last word is found; input stops
		// there, so ClearLevel runs once.
		bool isEndGame = CheckEndGame();

		m_controllerManager.WordResult( result );
		m_monitorManager.WordResult( result );
		yield return StartCoroutine( m_mapManager.AnswerWord(word, result) );

		m_exclamationManager.ShowExclamation( result, m_wordManager.IsEnd() );

		yield return new WaitForSeconds(1.0f);
		if( isEndGame ) {
			StartCoroutine(EndGame());
		}
	}

	/// <summary>
	/// When IsEnd reports true, marks the daily level cleared and sets EFFECT_END, then returns
	/// true. Callers use the result to decide whether to start EndGame.
	/// </summary>
	private bool CheckEndGame() {
		if(m_wordManager.IsEnd()) {
			Singleton <GameDataManager> .Instance.dailyMission.ClearLevel();
			Singleton <GameDataManager> .Instance.ingame.SetGameState( GAME_STATE.EFFECT_END );
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plays the controller's end effect and waits 1 s more before setting END and opening the
	/// daily clear popup.
	/// </summary>
	protected override IEnumerator EndGame() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_END );
		yield return StartCoroutine( m_controllerManager.PlayEndEffect() );
		yield return new WaitForSeconds(1f);
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.END );

		MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupResultDailyMissionClear>();
	}

	public override bool ShowHint() {
		// A hint costs 20 coins, charged only after a hint tile is found.
		if(Singleton<GameDataManager>.Instance.common.m_coin < 20) {
			return false;
		}

		WordTileData tileData = m_wordManager.ShowHint();

		if(tileData == null) {
			return false;
		}

		// Both the UI and stored coin totals drop by 20, matching the check above.
		Singleton <GameDataManager> .Instance.common.AddUICoin(-20);
		Singleton <GameDataManager> .Instance.common.AddCoin(-20);
		m_mapManager.AnswerLetter(tileData.x, tileData.y);

		// A hint can reveal the last missing letter, so the end check runs here as well as after
		// words.
		if(CheckEndGame()) {
			StartCoroutine(EndGame());
		}

		return true;
	}
}
