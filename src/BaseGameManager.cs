/*
 * Base class for the per-mode game controllers. Subclasses create the word manager in Init and
 * fill in the virtual hooks. The shared coroutines here wrap map and controller effects in
 * game-state changes, so EFFECT_START holds while an effect plays and PLAY returns when it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseGameManager : MonoBehaviour {
	public MapManager m_mapManager;
	public ControllerManager m_controllerManager;
	public EffectManager m_effectManager;
	public MonitorManager m_monitorManager;
	public ExclamationManager m_exclamationManager;

	/// <summary>
	/// Assigned by subclasses in their Init, so GetNotAnySolvedWord depends on that having run
	/// first.
	/// </summary>
	protected BaseWordManager m_wordManager;

	protected virtual void Awake() {
		
	}

	protected virtual void Init() {

	}


	public virtual void NewGame() {
		
	}

	public virtual void RelayGame() {
	}

	protected virtual IEnumerator PlayNewGameStartEffect() {
		yield return null;
	}

	/// <summary>
	/// EFFECT_START holds until the map's start effect finishes. PLAY is then set before the
	/// controller effect starts, and that effect runs without being waited on.
	/// </summary>
	protected virtual IEnumerator PlayRegameStartEffect() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_START );
		yield return StartCoroutine( m_mapManager.PlayStartEffect() );
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.PLAY );
		StartCoroutine( m_controllerManager.PlayStartEffect() );
	}

	public virtual void SetMonitorText(string text) {
	}

	public virtual void InputWord(string word) {
	}

	protected virtual IEnumerator EndGame() {
		yield return null;
	}

	public virtual bool ShowHint() {
		return true;
	}

	/// <summary>
	/// Same pattern around the controller's shuffle: the state returns to PLAY only once the
	/// shuffle coroutine finishes.
	/// </summary>
	public virtual IEnumerator ShuffleLetter() {
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.EFFECT_START );
		yield return StartCoroutine( m_controllerManager.ShuffleLetter() );
		Singleton<GameDataManager>.Instance.ingame.SetGameState( GAME_STATE.PLAY );
	}

	public GameWordData GetNotAnySolvedWord() {
		return m_wordManager.GetNotAnySolvedWord();
	}
}
