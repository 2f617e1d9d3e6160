using UnityEngine;
using System.Collections;

/// <summary>
/// Holds back the in-game buttons on a theme's first level and brings them in once the level's
/// start effect has played.
/// </summary>
public class EffectManager : MonoBehaviour
{
    /// <summary>
    /// In-game buttons (shuffle, hint) that come in with the first level's start effect.
    /// </summary>
    public Transform[] m_arrayTransButton;

    /// <summary>
    /// On a theme's first level the buttons are hidden until PlayStartEffect; otherwise they show
    /// at once.
    /// </summary>
    public void SetButtonState(bool isFirstLevel)
    {
        for (int i = 0, count = m_arrayTransButton.Length; i < count; i++)
        {
            m_arrayTransButton[i].gameObject.SetActive(!isFirstLevel);
            m_arrayTransButton[i].localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Each button pops in from nothing, overshooting to 1.2 before settling at 1, 0.1 s apart.
    /// </summary>
    public IEnumerator PlayStartEffect()
    {
        for (int i = 0, count = m_arrayTransButton.Length; i < count; i++)
        {
            m_arrayTransButton[i].localScale = Vector3.zero;
            m_arrayTransButton[i].gameObject.SetActive(true);
        }

        for (int i = 0, count = m_arrayTransButton.Length; i < count; i++)
        {
            StartCoroutine(PlayScale(m_arrayTransButton[i]));
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.3f);
    }

    private IEnumerator PlayScale(Transform transButton)
    {
        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 5f;
            transButton.localScale = Vector3.one * Mathf.Lerp(0f, 1.2f, time);
            yield return null;
        }

        time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 10f;
            transButton.localScale = Vector3.one * Mathf.Lerp(1.2f, 1f, time);
            yield return null;
        }
    }
}
