/*
 * Drives the main settings panel: SFX, BGM and sign-in toggle rows, guide, language, save and load
 * buttons, and the last cloud save time. On enable it subscribes to GameDataManager's login,
 * language, SFX and BGM events and to GPGSManager's save-data event, draws every widget once, and
 * wires the buttons. On disable it removes the same handlers. The toggle rows only request a
 * change, and the rows are redrawn by the event handlers, not by the click itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIOptionSetting : MonoBehaviour
{
	public Button        m_btnGuide;
	public Button        m_btnLanguage;
	public Button        m_btnSave;
	public Button        m_btnLoad;

	public Text         m_textGuide;
	public Text         m_textLanguage;
	public Text         m_textSelectLanguage;
	public Text         m_textSaveExplain;
	public Text         m_textSaveTime;

	public UIOptionItem     m_itemSFX;
	public UIOptionItem     m_itemBGM;
    public UIOptionItem     m_itemSign;

	/// <summary>
	/// Set by the owner through SetAction. While it is null, the language button only plays the
	/// sound.
	/// </summary>
	private UnityAction     m_actionLanguage;

	private void OnEnable()
	{
		GameDataManager.Instance.common.m_eventGPGSLogin.AddListener(SetSign);
		GameDataManager.Instance.common.m_eventChangeLanguage.AddListener(SetText);
		GameDataManager.Instance.common.m_eventChangeSFX.AddListener(SetSFX);
		GameDataManager.Instance.common.m_eventChangeBGM.AddListener(SetBGM);
		GPGSManager.Instance.m_eventChangeSaveData.AddListener(SetSaveTime);

		// Initial draw, because the subscribed handlers run only when their events fire later.
		SetSFX();
		SetBGM();
		SetSign();

		SetText();
		SetItemEvent();
		AddButtonEvent();

		SetSaveTime();
	}

	private void OnDisable()
	{
		GameDataManager.Instance.common.m_eventGPGSLogin.RemoveListener(SetSign);
		GameDataManager.Instance.common.m_eventChangeLanguage.RemoveListener(SetText);
		GameDataManager.Instance.common.m_eventChangeSFX.RemoveListener(SetSFX);
		GameDataManager.Instance.common.m_eventChangeBGM.RemoveListener(SetBGM);
		GPGSManager.Instance.m_eventChangeSaveData.RemoveListener(SetSaveTime);

		RemoveButtonEvent();
	}

	private void AddButtonEvent()
	{
		m_btnGuide.onClick.AddListener(OnClickGuide);
		m_btnLanguage.onClick.AddListener(OnClickLanguage);
		m_btnSave.onClick.AddListener(OnClickSave);
		m_btnLoad.onClick.AddListener(OnClickLoad);
	}

	private void RemoveButtonEvent()
	{
		m_btnGuide.onClick.RemoveListener(OnClickGuide);
		m_btnLanguage.onClick.RemoveListener(OnClickLanguage);
		m_btnSave.onClick.RemoveListener(OnClickSave);
		m_btnLoad.onClick.RemoveListener(OnClickLoad);
	}

	private void OnClickGuide()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
	}

	private void OnClickLanguage()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		if (null != m_actionLanguage)
		{
			m_actionLanguage();
		}
	}

	private void OnClickSave()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		// The save state is set to SAVING, and the popup is opened, before SaveGame is started.
		GameDataManager.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.SAVING);
		MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupGPGSSave>();

		GPGSManager.Instance.SaveGame();
	}

	private void OnClickLoad()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		// A save counts as found only when metadata exists and its Description is exactly
		// "savefile". Null metadata and any other description both lead to NOT_FIND_SAVEFIE. The
		// same popup opens in both branches; only the state set just before it differs.
		if (null == GPGSManager.Instance.m_saveGamemeteData ||
			"savefile" != GPGSManager.Instance.m_saveGamemeteData.Description)
		{
			GameDataManager.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.NOT_FIND_SAVEFIE);
			MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupGPGSSave>();
		}
		else
		{
			GameDataManager.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.FIND_SAVEFILE);
			MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupGPGSSave>();
		}
	}

	private void SetItemEvent()
	{
		// Each toggle flips the stored value at click time; for example, m_SFXonoff true leads to
		// common.SetSFX(false). The row's look changes only through the m_eventChangeSFX or
		// m_eventChangeBGM handlers.
		m_itemSFX.SetButtonAction(() => GameDataManager.Instance.common.SetSFX(!GameDataManager.Instance.common.m_SFXonoff));
		m_itemBGM.SetButtonAction(() => GameDataManager.Instance.common.SetBGM(!GameDataManager.Instance.common.m_BGMonoff));
		m_itemSign.SetButtonAction(OnClickGPGSLogin);
	}

	private void OnClickGPGSLogin()
	{
		// The current login flag picks the direction. m_itemSign is redrawn through the
		// m_eventGPGSLogin handler, not here.
		if (true == GameDataManager.Instance.common.m_isGPGSLogin)
		{
			GPGSManager.Instance.Logout();
		}
		else  
		{
			GPGSManager.Instance.Login();
		}
	}

	private void SetSFX()
	{
		m_itemSFX.SetOnOff(GameDataManager.Instance.common.m_SFXonoff);
	}

	private void SetBGM()
	{
		m_itemBGM.SetOnOff(GameDataManager.Instance.common.m_BGMonoff);
	}

	private void SetSign()
	{
		m_itemSign.SetOnOff(GameDataManager.Instance.common.m_isGPGSLogin);
	}

	/// <summary>
	/// Runs on every language-change event, so all titles, including the three toggle rows, follow
	/// the current language.
	/// </summary>
	private void SetText()
	{
		m_textGuide.text = TranslateManager.Instance.GetTranslateText("Game Guide");
		m_textLanguage.text = TranslateManager.Instance.GetTranslateText("(6)Setting5");
		m_textSelectLanguage.text = TranslateManager.Instance.GetTranslateText("(6)Setting6");
		m_textSaveExplain.text = TranslateManager.Instance.GetTranslateText("(6)Setting7");
        m_itemSFX.SetTitleText(TranslateManager.Instance.GetTranslateText("(6)Setting1"));
		m_itemBGM.SetTitleText(TranslateManager.Instance.GetTranslateText("(6)Setting2"));
		m_itemSign.SetTitleText(TranslateManager.Instance.GetTranslateText("(6)Setting3"));
    }

	private void SetSaveTime()
	{
		// With no metadata, both the time and the save explanation are hidden. With metadata, the
		// time is shown (converted to local time as "yyyy-MM-dd HH:mm") and the explanation is
		// shown only when Description is "savefile"; otherwise both are hidden.
		if (null == GPGSManager.Instance.m_saveGamemeteData)
		{
			m_textSaveTime.text = string.Empty;
			m_textSaveExplain.gameObject.SetActive(false);
		}
		else
		{
			m_textSaveTime.text = ("savefile" != GPGSManager.Instance.m_saveGamemeteData.Description ?
						string.Empty : GPGSManager.Instance.m_saveGamemeteData.LastModifiedTimestamp.ToLocalTime().ToString("yyyy-MM-dd HH:mm"));
			m_textSaveExplain.gameObject.SetActive("savefile" == GPGSManager.Instance.m_saveGamemeteData.Description);
		}
	}

	/// <summary>
	/// Stores the callback for the language button. UISceneOption passes one that switches it to
	/// the language panel.
	/// </summary>
	public void SetAction(UnityAction actionLanguage)
	{
		m_actionLanguage   = actionLanguage;
	}
}
