using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A finger that traces the given wheel letters, one after another, over and over until removed.
/// </summary>
public class ControllerShowAnyLetter : MonoBehaviour
{
    public Transform m_transFinger;

    private List<ControlLetterData> m_listLetterData;
    private Coroutine m_coroutineGuide;

    /// <summary>
    /// Called every frame while the guide should show: the same letters keep the running trace,
    /// other letters start a new one.
    /// </summary>
    public void ShowGuide(List<ControlLetterData> listLetterData)
    {
        if (m_coroutineGuide != null && m_listLetterData == listLetterData)
        {
            return;
        }

        RemoveGuid();

        m_listLetterData = listLetterData;
        m_transFinger.gameObject.SetActive(true);
        m_coroutineGuide = StartCoroutine(PlayGuide());
    }

    public void RemoveGuid()
    {
        if (m_coroutineGuide != null)
        {
            StopCoroutine(m_coroutineGuide);
        }

        m_coroutineGuide = null;
        m_listLetterData = null;
        m_transFinger.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rests 0.3 s on the first letter, moves 0.4 s to each next one, rests 0.5 s on the last and
    /// starts again. Positions are the letters' world positions.
    /// </summary>
    private IEnumerator PlayGuide()
    {
        while (true)
        {
            m_transFinger.position = GetLetterPosition(0);
            yield return new WaitForSeconds(0.3f);

            for (int i = 1, count = m_listLetterData.Count; i < count; i++)
            {
                Vector3 startPosi = GetLetterPosition(i - 1);
                Vector3 endPosi = GetLetterPosition(i);

                float time = 0f;
                while (time < 1f)
                {
                    time += Time.deltaTime / 0.4f;
                    m_transFinger.position = Vector3.Lerp(startPosi, endPosi, time);
                    yield return null;
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    private Vector3 GetLetterPosition(int index)
    {
        return new Vector3(m_listLetterData[index].worldX, m_listLetterData[index].worldY, m_transFinger.position.z);
    }
}
