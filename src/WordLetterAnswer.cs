/*
 * Plays a pop-in each time the object is enabled: the back scales from 0.8 up to 1.2 and settles
 * at 1.0 over 0.5 s, and the letter begins 0.16 s later, going from 0.8 to 1.1 and back to 1.0.
 * OnDisable stops the tracked sequence.
 */
using UnityEngine;
using System.Collections;




public class WordLetterAnswer : MonoBehaviour
{
	public Transform m_transBack;
	public Transform m_transLetter;




	private Coroutine m_coroutineAnimation;




	private void OnEnable()
	{
		m_coroutineAnimation = StartCoroutine(OpenAnimation());
	}




	private void OnDisable()
	{
		if (m_coroutineAnimation != null)
		{
			StopCoroutine(m_coroutineAnimation);
		}
	}




	private IEnumerator OpenAnimation()
	{
		// Started without waiting, so the back and the letter animate at the same time; only the
		// letter's part is awaited.
		StartCoroutine(BackImageAnimation());
		yield return new WaitForSeconds(0.16f);
		yield return StartCoroutine(letterImageAnimation());

		m_coroutineAnimation = null;
	}




	private IEnumerator BackImageAnimation()
	{
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transBack, new Vector3(0.8f, 0.8f, 1.0f), new Vector3(1.2f, 1.2f, 1.0f), 0.33f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transBack, new Vector3(1.2f, 1.2f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.17f));
	}




	private IEnumerator letterImageAnimation()
	{
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transLetter, new Vector3(0.8f, 0.8f, 1.0f), new Vector3(1.1f, 1.1f, 1.0f), 0.33f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transLetter, new Vector3(1.1f, 1.1f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.17f));
	}
}
