/*
 * Sizes the logo to the screen and fades it out. Then it initializes the data managers, platform
 * services and sound in order before loading the Main scene. Each manager is registered with
 * DataNode before any LoadData call, and the static LoadData repeats that order without the other
 * startup steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {
	public Image m_imgLogo;

	public GameBoostManager m_gameBoostManager;

	void Awake() {
		SetLogoSize();
	}

	IEnumerator Start () {
		yield return StartCoroutine(ShowLogo());

		DataNode.Init(Singleton<TableManager>.Instance);
		DataNode.Init(Singleton<SaveDataManager>.Instance);
		DataNode.Init(Singleton<GameDataManager>.Instance);

		Singleton<TableManager>.Instance.LoadData();
		Singleton<SaveDataManager>.Instance.LoadData();
		Singleton<GameDataManager>.Instance.LoadData();

		m_gameBoostManager.SetGameBoostData();

		InAppManager.Instance.Init();
		Singleton<FlurryAnalyticsManager>.Instance.Init();
		GPGSManager.Instance.Init();
		AdManager.Instance.Init();

		if(PlayerPrefs.GetInt(GameDataManager.Common.KEY_GPGS_LOGIN) == 1)
			GPGSManager.Instance.Login();;
		
		SoundManager.Instance.Init();

		SceneManager.LoadScene("Main");
	}

	public static void LoadData() {
		DataNode.Init(Singleton<TableManager>.Instance);
		DataNode.Init(Singleton<SaveDataManager>.Instance);
		DataNode.Init(Singleton<GameDataManager>.Instance);
		
		Singleton<TableManager>.Instance.LoadData();
		Singleton<SaveDataManager>.Instance.LoadData();
		Singleton<GameDataManager>.Instance.LoadData();
	}

	private void SetLogoSize() {
		// Scales the 720x1280 logo to cover the screen. On a screen wider than 16:9, such as 4:3
		// (ratio 1.333/1.778 = 0.75), the width grows to 960; on a taller screen the height grows
		// instead.
		float ratio = (float)Screen.height / Screen.width;
		float standardRatio = 16f / 9f;

		if(ratio < standardRatio)
			m_imgLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(720 / (ratio / standardRatio), 1280);
		else
			m_imgLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1280 * (ratio / standardRatio));
	}

	IEnumerator ShowLogo() {
		m_imgLogo.color = new Color(1f, 1f, 1f, 1f);

		yield return new WaitForSeconds(2f);

		float fadeTime = 0f;
		
		// Alpha falls from 1 to 0 at a rate of two per second, so the fade takes about half a
		// second after the two-second hold.
		while(fadeTime <= 1f) {
			fadeTime += Time.deltaTime * 2;
			m_imgLogo.color = Color.Lerp(Color.white, new Color(1f, 1f, 1f, 0f), fadeTime);
			yield return null;
		}


	}
}
