/*
 * Runs the hidden stage mode. Besides the map and controller, it places hidden presents through
 * HiddenPresentManager and opens the ones tied to each answered word. NewGame resets the get
 * count, loads the data and opens the info popup without starting the start effect;
 * StartPlayEffect starts it when called. RelayGame reloads the views and plays the effect
 * directly. A word or hint that finishes the stage clears it through CheckEndGame, and EndGame
 * switches to the result scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HiddenStageGameManager : BaseGameManager {
	public HiddenPresentManager m_hiddenPresentManager;

	protected override void Awake() {
		Init ();
		base.Awake();

	}

	protected override void Init() {
		m_wordManager = new WordHiddenManager();
		m_wordManager.Init();

		base.Init();
	}

	public override void NewGame() {
		// The get count is reset only on a new game, so RelayGame keeps it.
		Singleton<GameDataManager>.Instance.hiddenStage.ResetGetCount();

		m_wordManager.SetGameData();

		m_effectManager.SetButtonState( false );
		m_controllerManager.SetLevelData( m_wordManager.GetGameData, false );
		m_mapManager.SetLevelData( m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData );
		// The cast relies on m_wordManager being the WordHiddenManager created in Init.
		m_hiddenPresentManager.SetData( m_wordManager.GetGameData.m_tableData,
			((WordHiddenManager)m_wordManager).GetListHiddenPresentData );

		MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupHiddenStageInfo>();
	}

	public override void RelayGame() {
		m_controllerManager.SetLevelData( m_wordManager.GetGameData, false );
		m_mapManager.SetLevelData( m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData );
		m_hiddenPresentManager.SetData( m_wordManager.GetGameData.m_tableData,
			((WordHiddenManager)m_wordManager).GetListHiddenPresentData );

		StartCoroutine(PlayNewGameStartEffect());
	}

	public void StartPlayEffect() {
		StartCoroutine( PlayNewGameStartEffect() );
	}

	/// <summary>
	/// PLAY is set only after the map, controller and present effects have all finished, so input
	/// stays held for the whole sequence.
	/// </summary>
	protected override IEnumerator PlayNewGameStartEffect() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_START );
		yield return StartCoroutine( m_mapManager.PlayStartEffect() );
		yield return StartCoroutine( m_controllerManager.PlayStartEffect() );
		yield return StartCoroutine( m_hiddenPresentManager.PlayStartEffect() );
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.PLAY );
	}

	public override void SetMonitorText(string text) {
		m_monitorManager.SetText(text);
	}

	public override void InputWord(string word) {
		if(string.IsNullOrEmpty(word)) {
			return;
		}
		WORD_RESULT wordResult = m_wordManager.CheckWord(word);

		// Only success results record the word. Every result, including failures and repeats,
		// still goes to AnswerEffect.
		switch (wordResult) {
			case WORD_RESULT.ANSWER_SUCCESS :				
				SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);
				m_wordManager.FindWord( word, WORD_TYPE.ANSWER );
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

	/// <summary>
	/// ClearHiddenStage pays the stage's coins, so this runs once: for the hint or the word that
	/// finishes the stage, which stops input.
	/// </summary>
	private bool CheckEndGame() {
		if(m_wordManager.IsEnd()) {
			Singleton <GameDataManager> .Instance.hiddenStage.ClearHiddenStage();
			return true;
		}
		return false;
	}

	private IEnumerator AnswerEffect(string word, WORD_RESULT result) {
		// The word that finishes the stage stops input at once, as the normal mode does.
		bool isEndGame = m_wordManager.IsEnd();
		if( isEndGame ) {
			Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_END );
		}

		m_controllerManager.WordResult( result );
		m_monitorManager.WordResult( result );
		// For a successful word this waits for the map's answer effect and any present opening.
		// Other results pass straight through.
		yield return StartCoroutine( WaitPresentEffect(word, result) );

		// After the word's boxes are opened, so the coins paid include their items.
		if( isEndGame ) {
			CheckEndGame();
		}

		m_exclamationManager.ShowExclamation( result, m_wordManager.IsEnd() );

		// The end sequence starts 1 s after the exclamation, and only for the word that finished
		// the stage.
		yield return new WaitForSeconds(1.0f);
		if( isEndGame ) {
			StartCoroutine(EndGame());
		}
	}

	private IEnumerator PresentEffect(string word, WORD_RESULT result) {
		if(result != WORD_RESULT.ANSWER_SUCCESS) {
			yield break;
		}

		List<HiddenPresentData> listPresentData = ((WordHiddenManager)m_wordManager).GetOpenHiddenPresentData(word);

		if(listPresentData.Count > 0) {
			yield return StartCoroutine( m_hiddenPresentManager.OpenHiddenStagePresent( listPresentData ) );
		}
	}

	/// <summary>
	/// Gets the word's presents and removes their icons before the map's answer effect, then opens
	/// the presents once the map effect finishes. A word with no presents only plays the map
	/// effect.
	/// </summary>
	private IEnumerator WaitPresentEffect(string word, WORD_RESULT result) {
		if(result != WORD_RESULT.ANSWER_SUCCESS) {
			yield break;
		}

		List<HiddenPresentData> listPresentData = ((WordHiddenManager)m_wordManager).GetOpenHiddenPresentData(word);

		m_hiddenPresentManager.RemovePresentIcon(listPresentData);
		yield return StartCoroutine( m_mapManager.AnswerWord(word, result) );

		if(listPresentData.Count > 0) {
			yield return StartCoroutine( m_hiddenPresentManager.OpenHiddenStagePresent( listPresentData ) );
		}
	}

	/// <summary>
	/// Sets END right after the controller end effect, then replaces the current scene with the
	/// hidden stage result scene.
	/// </summary>
	protected override IEnumerator EndGame() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_END );
		yield return StartCoroutine( m_controllerManager.PlayEndEffect() );
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.END );

		MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
		MonoSingleTon<UIManager>.Instance.OpenScene<UISceneResultHiddenStage>();
		yield return null;
	}

	public override bool ShowHint() {
		// A hint costs 20 coins. The balance is checked before a hint tile is looked for, and
		// coins are charged only when one is found.
		if(Singleton<GameDataManager>.Instance.common.m_coin < 20) {
			return false;
		}

		WordTileData tileData = m_wordManager.ShowHint();

		if(tileData == null) {
			return false;
		}

		Singleton <GameDataManager> .Instance.common.AddUICoin(-20);
		Singleton <GameDataManager> .Instance.common.AddCoin(-20);
		m_mapManager.AnswerLetter(tileData.x, tileData.y);

		// For a hint, CheckEndGame runs at once, because no present effect is waited on as it is
		// for words.
		if(CheckEndGame()) {
			StartCoroutine(EndGame());
		}

		return true;
	}
}
