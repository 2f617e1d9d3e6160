/*
 * Shows one of two objects to mark a page as selected or not selected.
 */
using UnityEngine;

public class UIPageMark : MonoBehaviour
{
	public GameObject m_objSelect;
	public GameObject m_objNoSelect;

	public void SetSelect(bool isSelect)
	{
		m_objSelect.SetActive(isSelect);
		m_objNoSelect.SetActive(!isSelect);
	}
}
