/*
 * An option scene that switches between the settings panel and the language panel, with
 * ChangeState keeping exactly one of them active. The back and exit buttons, the top panel's back
 * button and the Android back key all go through Close. From the language panel, Close returns to
 * settings. Otherwise it closes this scene, reopens the previous one and resumes play if that
 * scene was the in-game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UISceneOption : SceneBase
{
    public enum OPTION_STATE
    {
        OPTION,
        LANGUAGE,
    }
    public UIOptionLanguage m_language;
	public UIOptionSetting	m_setting;

	public Button m_btnBack2;
	public Button m_btnExit;

	private OPTION_STATE m_state;

	public override void AndroidBackKey()
	{
		Close();
		base.AndroidBackKey();
	}

	private void OnEnable()
	{
		SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);
		SetTopPanel();
		SetData();

		AddButtonEvent();
	}

	private void OnDisable()
	{
		RemoveButtonEvent();
	}

	private void SetTopPanel()
	{
		MonoSingleTon<UITopPanel>.Instance.SetActiveButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK);
		MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK);
		MonoSingleTon<UITopPanel>.Instance.SetBackEvent(OnClickBack);
	}

	private void Close()
	{
		if(m_state == OPTION_STATE.LANGUAGE)
		{
			ChangeState(OPTION_STATE.OPTION);
		}
		else
		{
			// An exact type match, so a subclass of UISceneInGame would not count as in-game.
			bool isInGame = MonoSingleTon<UIManager>.Instance.GetPreviousScene.GetType().Equals(typeof(UISceneInGame));

			MonoSingleTon<UIManager>.Instance.CloseScene(this);
			MonoSingleTon<UIManager>.Instance.OpenScene(MonoSingleTon<UIManager>.Instance.GetPreviousScene);

			if(isInGame)
			{
				MonoSingleTon<GameManager>.Instance.RelayGame();
			}
		}
	}

	private void AddButtonEvent()
	{
		m_btnBack2.onClick.AddListener(OnClickBack);
        m_btnExit.onClick.AddListener(OnClickBack);
	}

	private void RemoveButtonEvent()
	{
        m_btnBack2.onClick.RemoveListener(OnClickBack);
        m_btnExit.onClick.RemoveListener(OnClickBack);
    }

	private void OnClickBack()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		Close();
	}

	private void OnClickCoin()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
	}

	private void SetData()
	{
		// The language button only switches state here, and every enable starts again from OPTION.
		m_setting.SetAction(() => ChangeState(OPTION_STATE.LANGUAGE));

		ChangeState(OPTION_STATE.OPTION);
	}

	/// <summary>
	/// Both panels are toggled together, so exactly one is active. Their own OnEnable and OnDisable
	/// then wire and unwire their listeners.
	/// </summary>
	private void ChangeState(OPTION_STATE state)
	{
		m_state = state;

		m_language.gameObject.SetActive(OPTION_STATE.LANGUAGE == m_state);
		m_setting.gameObject.SetActive(OPTION_STATE.OPTION == m_state);
	}
}
