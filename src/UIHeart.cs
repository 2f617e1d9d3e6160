/*
 * Toggles a heart object; showing or hiding it also stops its Animator until ShowAnimation
 * re-enables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHeart : MonoBehaviour {

	public GameObject m_objHeart;
	public Animator m_animHeart;

	public void SetActiveHeart(bool isActive)
	{
		m_objHeart.SetActive (isActive);
		m_animHeart.enabled = false;
	}

	public void ShowAnimation()
	{
		m_animHeart.enabled = true;
	}
}
