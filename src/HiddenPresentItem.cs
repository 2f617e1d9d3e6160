using UnityEngine;
using System.Collections;

/// <summary>
/// A gift box on a board tile of the hidden stage (pooled by PoolingManager).
/// </summary>
public class HiddenPresentItem : MonoBehaviour
{
    private HiddenPresentData m_presentData;

    public HiddenPresentData presentData { get { return m_presentData; } }

    /// <summary>
    /// The box stays hidden until Show.
    /// </summary>
    public void SetData(HiddenPresentData presentData)
    {
        m_presentData = presentData;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Pops in from nothing over 0.2 s.
    /// </summary>
    public void Show()
    {
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        StartCoroutine(PlayShow());
    }

    private IEnumerator PlayShow()
    {
        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 5f;
            transform.localScale = Vector3.one * Mathf.Lerp(0f, 1f, time);
            yield return null;
        }
    }
}
