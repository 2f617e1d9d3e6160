using UnityEngine;
using System.Collections;

/// <summary>
/// The dough that covers the letter wheel at the start of a theme's first level and bursts open to
/// let the letters in.
/// </summary>
public class EffectDough : MonoBehaviour
{
    public GameObject m_objDough;

    public void SetData(bool isShow)
    {
        m_objDough.transform.localScale = Vector3.one;
        m_objDough.SetActive(isShow);
    }

    /// <summary>
    /// Swells to 1.2 over 0.3 s, then shrinks away over 0.2 s and hides.
    /// </summary>
    public IEnumerator PlayEffect()
    {
        Transform transDough = m_objDough.transform;
        m_objDough.SetActive(true);

        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime / 0.3f;
            transDough.localScale = Vector3.one * Mathf.Lerp(1f, 1.2f, time);
            yield return null;
        }

        time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime / 0.2f;
            transDough.localScale = Vector3.one * Mathf.Lerp(1.2f, 0f, time);
            yield return null;
        }

        m_objDough.SetActive(false);
        transDough.localScale = Vector3.one;
    }
}
