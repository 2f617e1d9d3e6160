using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Flies a found extra or event word from the board to the word-collection button.
/// </summary>
public class EffectAddWordCollectManager : MonoBehaviour
{
    public Text m_textWord;
    /// <summary>
    /// The word-collection button the word flies to.
    /// </summary>
    public Transform m_transTarget;

    private void Awake()
    {
        m_textWord.gameObject.SetActive(false);
    }

    /// <summary>
    /// Other results end at once. The word shrinks on its way, takes 0.5 s to arrive and then goes
    /// back to its resting place, hidden.
    /// </summary>
    public IEnumerator MoveText(string word, WORD_RESULT result)
    {
        if (result != WORD_RESULT.EXTRA_SUCCESS && result != WORD_RESULT.EVENT_SUCCESS)
        {
            yield break;
        }

        Transform transWord = m_textWord.transform;
        Vector3 startPosi = transWord.position;
        m_textWord.text = word;
        transWord.localScale = Vector3.one;
        m_textWord.gameObject.SetActive(true);

        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 2f;
            transWord.position = Vector3.Lerp(startPosi, m_transTarget.position, time);
            transWord.localScale = Vector3.one * Mathf.Lerp(1f, 0.3f, time);
            yield return null;
        }

        m_textWord.gameObject.SetActive(false);
        transWord.position = startPosi;
        transWord.localScale = Vector3.one;
    }
}
