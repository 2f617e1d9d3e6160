/*
 * Shows the banner ad, sends the Escape (Android back) key to the UI manager, and saves on quit or
 * pause. While enabled, it keeps the UI drag threshold in step with the game state through the
 * state-change event.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour {
	public EventSystem eventSystem;

	void Start () {
		AdManager.Instance.ShowBanner();
		
		ChangeDragThreshold();
	}

	void OnEnable() {
		Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameState.AddListener(ChangeDragThreshold);
	}

	void OnDisable() {
		Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameState.RemoveListener(ChangeDragThreshold);
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			MonoSingleTon<UIManager>.Instance.AndroidBackKey();
		}
	}

	void OnApplicationQuit() {
		Singleton<SaveDataManager>.Instance.SaveData();
	}

	void OnApplicationPause(bool isPuase) {
		if(isPuase)
			Singleton<SaveDataManager>.Instance.SaveData();
		else
			GC.Collect();
	}

	private void ChangeDragThreshold() {
		// Outside play, the threshold is 0.5 cm converted to pixels at dpi/2.54 per cm; for
		// example, 320 dpi gives 62. During play it is 5 pixels.
		eventSystem.pixelDragThreshold = Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY  ? (int)(0.5f * Screen.dpi / 2.54f) : 5;
	}

	private void LoadAllScenePopup() {
	}
}
