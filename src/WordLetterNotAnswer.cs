/*
 * Plays a pop-in on the root every time the object is enabled, scaling it from 0.8 up to 1.1 and
 * settling at 1.0 over about 0.5 s. OnDisable stops the tracked sequence if it is still running.
 */
using UnityEngine;
using System.Collections;




public class WordLetterNotAnswer : MonoBehaviour
{
	public Transform m_transRoot;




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
		yield return StartCoroutine(RootAnimation());

		m_coroutineAnimation = null;
	}




	private IEnumerator RootAnimation()
	{
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transRoot, new Vector3(0.8f, 0.8f, 1.0f), new Vector3(1.1f, 1.1f, 1.0f), 0.33f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transRoot, new Vector3(1.1f, 1.1f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.17f));
	}
}
