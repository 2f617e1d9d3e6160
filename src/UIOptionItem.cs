/*
 * A reusable toggle row whose owner supplies the title, the on/off look and the click callback.
 * While enabled it listens to its button, plays the OK sound on each click and then runs whatever
 * callback SetButtonAction last stored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIOptionItem : MonoBehaviour
{
	public Button		m_btnClick;
	public Text			m_textTitle;
	public GameObject	m_objOn;
	public GameObject	m_objOff;

	private UnityAction m_actionClick;

	private void OnEnable()
	{
		AddButtonEvent();
	}

	private void OnDisable()
	{
		RemoveButtonEvent();
	}

	private void AddButtonEvent()
	{
		m_btnClick.onClick.AddListener(OnClickButton);
	}

	private void RemoveButtonEvent()
	{
		m_btnClick.onClick.RemoveListener(OnClickButton);
	}

	private void OnClickButton()
	{
		SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		// With no callback set, a click still plays the sound but does nothing else.
		if (null != m_actionClick)
		{
			m_actionClick();
		}
	}

	public void SetButtonAction(UnityAction actionClick)
	{
		m_actionClick = actionClick;
	}

	public void SetTitleText(string title)
	{
		m_textTitle.text = title;
	}

	public void SetOnOff(bool isOn)
	{
		m_objOn.SetActive(isOn);
		m_objOff.SetActive(!isOn);
	}
}
