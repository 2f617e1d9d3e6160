/*
 * Lays out the level title's letters, shuffled, on an ellipse and gives the same letter list to
 * the letter view, the line renderer and the dough effect. SetLevelData must run before the other
 * public calls, because they use the list it fills. ShuffleLetter refills that list and gives it
 * to the views again. Letter selection results from the line renderer, wired up in Start, are
 * passed on to the letter view by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class ControllerManager : MonoBehaviour {

    #region inspector property

    public ControllerLetter    m_controllerLetter;
    public ControllerLineRenderer    m_controllerLineRenderer;
    public EffectDough    m_effectDough;

    #endregion

    #region private property

    private InGameData m_gameData;
    /// <summary>
    /// Refilled in place by SetLetterData, so the views always receive this same list instance.
    /// </summary>
    private List<ControlLetterData> m_listLetterData = new List<ControlLetterData>();

    #endregion


    #region override

    private void OnEnable() { }
    private void OnDisable() { }

    private void Start() {

        // From here on, each line-renderer selection reaches CallBackLetterState with a result and
        // letter index.
        m_controllerLineRenderer.SetAction(CallBackLetterState);
    }

    #endregion


    #region public method

    public void SetLevelData(InGameData gameData, bool isShowDoughEffect = false) {

        m_gameData = gameData;
        SetLetterData();

        m_controllerLetter.SetLetterData(m_listLetterData);
        m_controllerLetter.SetWorldPosition(m_listLetterData);
        m_controllerLineRenderer.SetLetterData(m_listLetterData);
        m_effectDough.SetData(isShowDoughEffect);
    }


    private void SetLetterData() {

        m_listLetterData.Clear();

        char[] chars = m_gameData.m_tableData.title.ToCharArray();
        // The letters are shuffled before positions are assigned, so slot i is fixed and only the
        // letter in it changes.
        ShuffleArray(chars);

        for ( int i = 0, n = chars.Length; i < n; i++) {
            var localPos = GetLetterLocalPosition(i, n);
            m_listLetterData.Add(new ControlLetterData(localPos.x, localPos.y, chars[i].ToString()));

        }
    }

    /// <summary>
    /// Swaps two random indices once per element; an index may be swapped with itself, and an empty
    /// array is left unchanged.
    /// </summary>
    private void ShuffleArray<T>(T[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            int randomIndex1 = UnityEngine.Random.Range(0, array.Length);
            int randomIndex2 = UnityEngine.Random.Range(0, array.Length);
            T temp = array[randomIndex1];
            array[randomIndex1] = array[randomIndex2];
            array[randomIndex2] = temp;
        }
    }

    /// <summary>
    /// Slots are evenly spaced and start at -90 degrees. With 4 letters the step is 90, so slot 0
    /// is at (0, -150) and slot 1 is at 0 degrees, (180, 0).
    /// </summary>
    private Vector3 GetLetterLocalPosition(int index, int length) {

        float angle = 360f/length;
        float x = GetPosiX(angle * index - 90f, length);
        float y = GetPosiY(angle * index - 90f, length);
        return new Vector3(x, y, 0);
    }

    private float GetPosiX (float angle, int length) {

        // The radius is 150 for fewer than 7 letters and 160 otherwise.
        float dis = length < 7 ? 150f : 160f;

        // The 1.2 factor on x alone stretches the circle into a wider ellipse.
        return dis * Mathf.Cos(angle * Mathf.PI / 180f) * 1.2f;
    }


    private float GetPosiY (float angle, int length) {

        float dis = length < 7 ? 150f : 160f;

        return dis * Mathf.Sin(angle * Mathf.PI / 180f);
    }

    public IEnumerator PlayDoughEffect() {

        yield return StartCoroutine(m_effectDough.PlayEffect());
    }

    public IEnumerator PlayStartEffect() {

        yield return new WaitForEndOfFrame();
        m_controllerLetter.PlayStartEffect();
        // Holds the caller for one second after the start effect begins.
        yield return new WaitForSeconds(1f);
    }

    public IEnumerator PlayEndEffect() {

        yield return StartCoroutine(m_controllerLetter.PlayEndEffect());
    }

    public void WordResult(WORD_RESULT result) {

        m_controllerLetter.WordResult(result);
    }

    #endregion


    #region private method

    private void CallBackLetterState(LETTER_LINE_RESULT result, int letterIndex) {

        m_controllerLetter.SetSelectLetter(result, letterIndex);
    }

    public IEnumerator ShuffleLetter() {

        SetLetterData();
        // World positions and the line renderer are updated only after the shuffle animation
        // finishes.
        yield return StartCoroutine(m_controllerLetter.ShuffleLetter(m_listLetterData));
        m_controllerLetter.SetWorldPosition(m_listLetterData);
        m_controllerLineRenderer.SetLetterData(m_listLetterData);
    }

    #endregion
}
