/*
 * A subpanel shown when a theme was already cleared. It sets a fixed English explanation, and its
 * next button plays the OK sound, closes the current scene and opens the theme list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIThemeAlreadyClear : MonoBehaviour
{
	public Button      m_btnNext;
	public Text        m_textExplain;

	private void OnEnable()
	{
		AddButtonEvent();
		SetText();
	}

	private void OnDisable()
	{
		RemoveButtonEvent();
	}

	private void AddButtonEvent()
	{
		m_btnNext.onClick.AddListener(OnClickNext);
	}

	private void RemoveButtonEvent()
	{
		m_btnNext.onClick.RemoveListener(OnClickNext);
	}

	private void OnClickNext()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		// The current scene is closed before the theme list opens.
		MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
		MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>(); // 테마씬으로..
	}

	private void SetText()
	{
		m_textExplain.text = "Already Completed!";
	}
}
