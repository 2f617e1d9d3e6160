using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows a word of praise over the board for about a second after an answer is found. The HUD
/// ignores its buttons while m_isPlayingExclamationEffect is set.
/// </summary>
public class ExclamationManager : MonoBehaviour
{
    public Text m_textExclamation;

    /// <summary>
    /// One of these is picked at random for an answer; the level's last answer shows the end word.
    /// </summary>
    private readonly string[] m_arrayExclamationKey = { "Exclamation1", "Exclamation2", "Exclamation3" };
    private const string EXCLAMATION_END_KEY = "ExclamationEnd";

    private Coroutine m_coroutineExclamation;

    private void OnEnable()
    {
        m_textExclamation.gameObject.SetActive(false);
    }

    /// <summary>
    /// A coroutine stopped by disabling would leave the state set, so it is cleared here.
    /// </summary>
    private void OnDisable()
    {
        m_coroutineExclamation = null;
        Singleton<GameDataManager>.Instance.ingame.SetPlayExclamationState(false);
    }

    /// <summary>
    /// Only a newly found answer is praised; a new one replaces one still showing.
    /// </summary>
    public void ShowExclamation(WORD_RESULT result, bool isEnd)
    {
        if (result != WORD_RESULT.ANSWER_SUCCESS)
        {
            return;
        }

        if (m_coroutineExclamation != null)
        {
            StopCoroutine(m_coroutineExclamation);
        }

        m_coroutineExclamation = StartCoroutine(PlayExclamation(isEnd));
    }

    /// <summary>
    /// Pops in over 0.2 s (to 1.5 times the size for the end word), holds, and hides after 1 s.
    /// </summary>
    private IEnumerator PlayExclamation(bool isEnd)
    {
        Singleton<GameDataManager>.Instance.ingame.SetPlayExclamationState(true);

        string key = isEnd ? EXCLAMATION_END_KEY : m_arrayExclamationKey[Random.Range(0, m_arrayExclamationKey.Length)];
        m_textExclamation.text = Singleton<TranslateManager>.Instance.GetTranslateText(key);
        m_textExclamation.gameObject.SetActive(true);

        float scale = isEnd ? 1.5f : 1f;
        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 5f;
            m_textExclamation.transform.localScale = Vector3.one * Mathf.Lerp(0f, scale, time);
            yield return null;
        }

        yield return new WaitForSeconds(0.8f);

        m_textExclamation.gameObject.SetActive(false);
        Singleton<GameDataManager>.Instance.ingame.SetPlayExclamationState(false);
        m_coroutineExclamation = null;
    }
}
