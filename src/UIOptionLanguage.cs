/*
 * Lists fourteen language buttons, each with a check mark and a label, and keeps the marks in step
 * with the language stored in GameDataManager.Instance.common.m_language. On enable it binds each
 * button to OnClickChangeLanguage with its SystemLanguage, then refreshes the marks and labels. On
 * disable it clears the buttons' listeners. A click stores the chosen language through SetLanguage
 * and then reads the stored value back to move the mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOptionLanguage : MonoBehaviour
{
	/// <summary>
	/// One button per language, each bound in AddButtonEvent to the SystemLanguage it selects.
	/// Adding a language needs a button, a binding, a check object, a label and a dictionary
	/// lookup.
	/// </summary>
	public Button		m_btnKorean;
	public Button		m_btnJapanese;
	public Button		m_btnFrench;
	public Button		m_btnRussian;
	public Button		m_btnPortuguese;
	public Button		m_btnGerman;
	public Button		m_btnSpanish;
	public Button		m_btnThai;
	public Button		m_btnItalian;
	public Button		m_btnIndonesian;
	public Button		m_btnVietnam;
	public Button		m_btnChinesT;
	public Button		m_btnChinesS;
	public Button		m_btnEnglish;

	/// <summary>
	/// Check marks, one per language. SetCheckObject activates only the one matching the stored
	/// language, so at most one is shown, and none if the stored language is not one of these
	/// fourteen.
	/// </summary>
	public GameObject	m_objCheckKorean;
	public GameObject	m_objCheckJapanese;
	public GameObject	m_objCheckFrench;
	public GameObject	m_objCheckRussian;
	public GameObject	m_objCheckPortuguese;
	public GameObject	m_objCheckGerman;
	public GameObject	m_objCheckSpanish;
	public GameObject	m_objCheckThai;
	public GameObject	m_objCheckItalian;
	public GameObject	m_objCheckIndonesian;
	public GameObject	m_objCheckVietnamese;
	public GameObject	m_objCheckChinesT;
	public GameObject	m_objCheckChinesS;
	public GameObject	m_objCheckEnglish;

	/// <summary>
	/// Button labels, each filled by SetText from that language's own dictionary.
	/// </summary>
	public Text			m_textKorean;
	public Text			m_textJapanese;
	public Text			m_textFrench;
	public Text			m_textRussian;
	public Text			m_textPortuguese;
	public Text			m_textGerman;
	public Text			m_textSpanish;
	public Text			m_textThai;
	public Text			m_textItalian;
	public Text			m_textIndonesian;
	public Text			m_textVietnam;
	public Text			m_textChinesT;
	public Text			m_textChinesS;
	public Text			m_textEnglish;

	private void OnEnable()
	{
		AddButtonEvent();

		// Marks and labels are refreshed on every enable, so a change made while the panel was
		// hidden shows when it reopens.
		SetCheckObject();
		SetText();
	}

	private void OnDisable()
	{
		RemoveButtonEvent();
	}

	private void AddButtonEvent()
	{
		// Each lambda captures a constant SystemLanguage. Because these are anonymous delegates,
		// RemoveListener cannot match them one by one, so RemoveButtonEvent clears each event
		// instead.
		m_btnKorean.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Korean));
		m_btnJapanese.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Japanese));
		m_btnFrench.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.French));
		m_btnRussian.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Russian));
		m_btnPortuguese.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Portuguese));
		m_btnGerman.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.German));
		m_btnSpanish.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Spanish));
		m_btnThai.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Thai));
		m_btnItalian.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Italian));
		m_btnIndonesian.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Indonesian));
		m_btnVietnam.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.Vietnamese));
		m_btnChinesT.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.ChineseTraditional));
		m_btnChinesS.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.ChineseSimplified));
		m_btnEnglish.onClick.AddListener(() => OnClickChangeLanguage(SystemLanguage.English));
	}

	private void RemoveButtonEvent()
	{
		// RemoveAllListeners drops every runtime listener on these buttons, including any added by
		// other code. Without it, each re-enable would stack another copy of the lambdas and a
		// click would change the language several times.
		m_btnKorean.onClick.RemoveAllListeners();
		m_btnJapanese.onClick.RemoveAllListeners();
		m_btnFrench.onClick.RemoveAllListeners();
		m_btnRussian.onClick.RemoveAllListeners();
		m_btnPortuguese.onClick.RemoveAllListeners();
		m_btnGerman.onClick.RemoveAllListeners();
		m_btnSpanish.onClick.RemoveAllListeners();
		m_btnThai.onClick.RemoveAllListeners();
		m_btnItalian.onClick.RemoveAllListeners();
		m_btnIndonesian.onClick.RemoveAllListeners();
		m_btnVietnam.onClick.RemoveAllListeners();
		m_btnChinesT.onClick.RemoveAllListeners();
		m_btnChinesS.onClick.RemoveAllListeners();
		m_btnEnglish.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// The sound plays first. SetCheckObject then reads the stored language back rather than using
	/// the argument.
	/// </summary>
	private void OnClickChangeLanguage(SystemLanguage language)
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		GameDataManager.Instance.common.SetLanguage(language);
		SetCheckObject();
	}

	/// <summary>
	/// Each mark is compared against the stored language. For example, with m_language set to
	/// ChineseSimplified only m_objCheckChinesS is active and the other thirteen are hidden.
	/// </summary>
	private void SetCheckObject()
	{
		m_objCheckKorean.SetActive(SystemLanguage.Korean == GameDataManager.Instance.common.m_language);
		m_objCheckJapanese.SetActive(SystemLanguage.Japanese == GameDataManager.Instance.common.m_language);
		m_objCheckFrench.SetActive(SystemLanguage.French == GameDataManager.Instance.common.m_language);
		m_objCheckRussian.SetActive(SystemLanguage.Russian == GameDataManager.Instance.common.m_language);
		m_objCheckPortuguese.SetActive(SystemLanguage.Portuguese == GameDataManager.Instance.common.m_language);
		m_objCheckGerman.SetActive(SystemLanguage.German == GameDataManager.Instance.common.m_language);
		m_objCheckSpanish.SetActive(SystemLanguage.Spanish == GameDataManager.Instance.common.m_language);
		m_objCheckThai.SetActive(SystemLanguage.Thai == GameDataManager.Instance.common.m_language);
		m_objCheckItalian.SetActive(SystemLanguage.Italian == GameDataManager.Instance.common.m_language);
		m_objCheckIndonesian.SetActive(SystemLanguage.Indonesian == GameDataManager.Instance.common.m_language);
		m_objCheckVietnamese.SetActive(SystemLanguage.Vietnamese == GameDataManager.Instance.common.m_language);
		m_objCheckChinesT.SetActive(SystemLanguage.ChineseTraditional == GameDataManager.Instance.common.m_language);
		m_objCheckChinesS.SetActive(SystemLanguage.ChineseSimplified == GameDataManager.Instance.common.m_language);
		m_objCheckEnglish.SetActive(SystemLanguage.English == GameDataManager.Instance.common.m_language);
	}

	/// <summary>
	/// Every label reads the same key, "(6)Setting6", but from a different language's dictionary.
	/// Each label therefore shows that entry in its own language, whatever the current setting is,
	/// which is why the labels need no refresh on a language change.
	/// </summary>
	private void SetText()
	{
		m_textKorean.text = TranslateManager.Instance.dic_korean["(6)Setting6"];
		m_textJapanese.text = TranslateManager.Instance.dic_japanese["(6)Setting6"];
		m_textFrench.text = TranslateManager.Instance.dic_french["(6)Setting6"];
		m_textRussian.text = TranslateManager.Instance.dic_russian["(6)Setting6"];
		m_textPortuguese.text = TranslateManager.Instance.dic_portuguese["(6)Setting6"];
		m_textGerman.text = TranslateManager.Instance.dic_german["(6)Setting6"];
		m_textSpanish.text = TranslateManager.Instance.dic_spanish["(6)Setting6"];
		m_textThai.text = TranslateManager.Instance.dic_thai["(6)Setting6"];
		m_textItalian.text = TranslateManager.Instance.dic_italian["(6)Setting6"];
		m_textIndonesian.text = TranslateManager.Instance.dic_indonesio["(6)Setting6"];
		m_textVietnam.text = TranslateManager.Instance.dic_vietnamese["(6)Setting6"];
		m_textChinesT.text = TranslateManager.Instance.dic_traditionChinese["(6)Setting6"];
		m_textChinesS.text = TranslateManager.Instance.dic_simpleChinese["(6)Setting6"];
		m_textEnglish.text = TranslateManager.Instance.dic_english["(6)Setting6"];
	}
}
