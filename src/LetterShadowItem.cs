/*
 * Plays a pop-in each time the object is enabled: two AnimationManager.ScaleTarget steps run in
 * sequence on m_transRoot, first between 0.8 and 1.2 scale with 0.33, then from 1.2 back to one
 * with 0.17.
 */
using UnityEngine;
using System.Collections;

public class LetterShadowItem : MonoBehaviour 
{
    public Transform m_transRoot;

    private Coroutine m_coroutineAnimation = null;

    private void OnEnable()
    {
        m_coroutineAnimation = StartCoroutine(OpenAnimation());
    }

    /// <summary>
    /// Stops the pop-in if the object is hidden midway, so the next OnEnable starts it fresh.
    /// </summary>
    private void OnDisable()
    {
        if (m_coroutineAnimation != null)
        {
            StopCoroutine(m_coroutineAnimation);
        }
    }

	private IEnumerator OpenAnimation()
	{
        yield return StartCoroutine(RootImageAnimation());

		m_coroutineAnimation = null;
	}

    private IEnumerator RootImageAnimation()
    {
        yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transRoot, new Vector3(0.8f, 0.8f, 1f), new Vector3(1.2f, 1.2f, 1f), 0.33f));
        yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.ScaleTarget(m_transRoot, new Vector3(1.2f, 1.2f, 1f), Vector3.one, 0.17f));
    }
}
