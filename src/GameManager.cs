/*
 * Singleton front for the game screen. Each call is passed to the mode manager picked by the
 * current GAME_TYPE, and Update runs an idle timer that starts the hint and finger animations. The
 * timer only counts in PLAY state outside the tutorial.
 */
using UnityEngine;

public class GameManager : MonoSingleTon<GameManager> {
	/// <summary>
	/// Picked again on every access from the current game type, so a type change takes effect at
	/// once. An unlisted type yields null.
	/// </summary>
	public BaseGameManager m_gameManager {
		get {
			switch (Singleton<GameDataManager>.Instance.ingame.m_gameType) {
			case GAME_TYPE.NORMAL :
				return m_normalManager;
			case GAME_TYPE.DAILY_MISSION :
				return m_dailyMissionManager;
			case GAME_TYPE.HIDDEN_STAGE :
				return m_hiddenManager;
			default :
				return null;
			}
		}
	}

	public NormalGameManager m_normalManager;
	public HiddenStageGameManager m_hiddenManager;

	public DailyMissionGameManager m_dailyMissionManager;

	private float m_noInputTime;

	private void OnEnable() {
		m_noInputTime = 0f;
	}

	#region for input
	/// <summary>
	/// During a tutorial or any state other than PLAY, the timer is reset and both animations are
	/// switched off every frame.
	/// </summary>
	private void Update() {
		if ( Singleton<GameDataManager>.Instance.tutorial.m_isTutorial ||
			Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ) {
			ResetNoInputTime();
			return;
		} else {
			m_noInputTime += Time.deltaTime;

			if( Input.GetMouseButtonDown(0) ) {
				ResetNoInputTime();
			}

			// After more than 10 s of play without a mouse press, both animations start. The flags
			// are set again each frame until a press or state change resets them.
			if(m_noInputTime > 10f) {
				Singleton <GameDataManager> .Instance.ingame.SetPlayHintAnimation( true );
				Singleton <GameDataManager> .Instance.ingame.SetPlayFingerAnimation(true);
			}
		}
	}

	private void ResetNoInputTime() {
		m_noInputTime = 0f;
		Singleton <GameDataManager> .Instance.ingame.SetPlayHintAnimation( false );
		Singleton <GameDataManager> .Instance.ingame.SetPlayFingerAnimation(false);
	}
	#endregion

	#region for game
	public void NewGame() {
		m_gameManager.NewGame();
	}

	public void RelayGame() {
		m_gameManager.RelayGame();
	}

	public void SetMonitorText(string text) {
		m_gameManager.SetMonitorText(text);
	}

	public void InputWord(string word) {
		m_gameManager.InputWord(word);
	}

	public bool ShowHint() {
		return m_gameManager.ShowHint();
	}

	/// <summary>
	/// Runs the shuffle coroutine on this object rather than on the mode manager.
	/// </summary>
	public void ShuffleLetter() {
		StartCoroutine( m_gameManager.ShuffleLetter() );
	}
	#endregion
}
