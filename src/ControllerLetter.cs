/*
 * Keeps one pooled item per letter entry, lays the items out, tracks which ones the player has
 * selected and plays their animations. SetLetterData sizes the pool and places the items hidden,
 * and PlayStartEffect then shows them. SetWorldPosition copies the items' world positions back
 * into the data. SetSelectLetter builds the selection in pick order, and WordResult animates it
 * and clears it. ShuffleLetter pulls the items to the centre, swaps in new data and spreads them
 * out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControllerLetter : MonoBehaviour
{
    /// <summary>
    /// Item i always shows entry i, and the loops index the item list by the data count, so the
    /// item list must be at least as long as this one.
    /// </summary>
    private List<ControlLetterData> m_listLetterData = new List<ControlLetterData>();
    private List<ControllerLetterItem> m_listLetterItem = new List<ControllerLetterItem>();
    /// <summary>
    /// Holds items in the order the player picked them and is cleared whenever the letters change
    /// or a word is judged.
    /// </summary>
    private List<ControllerLetterItem> m_listSelectLetterItem = new List<ControllerLetterItem>();

    public Transform m_transRootItem;

    public void SetLetterData(List<ControlLetterData> listLetterData)
    {
        m_listLetterData = listLetterData;
        m_listSelectLetterItem.Clear();
        SetLetterItem();
        SetLetterData(false);
    }

    void SetLetterItem()
    {
        // Surplus items go back to the pool from the front, so with 7 items and 5 letters the
        // first two are returned.
        while (m_listLetterData.Count < m_listLetterItem.Count)
        {
            var objLetter = m_listLetterItem[0];
            m_listLetterItem.RemoveAt(0);
            MonoSingleTon<PoolingManager>.Instance.PushControllerLetterItem(objLetter);
        }

        // Items from the pool are re-parented and get zero rotation and unit scale, so a transform
        // left over from earlier use does not carry over.
        while (m_listLetterData.Count > m_listLetterItem.Count)
        {
            var objLetter = MonoSingleTon<PoolingManager>.Instance.PopControllerLetterItem();
            objLetter.transform.SetParent(m_transRootItem);
            objLetter.transform.localEulerAngles = Vector3.zero;
            objLetter.transform.localScale = Vector3.one;
            m_listLetterItem.Add(objLetter);
        }
    }

    void SetLetterData(bool isActive = false)
    {
        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
        {
            // Passes the total letter count so each item can scale its background to fit the whole
            // set.
            m_listLetterItem[i].SetLetter(m_listLetterData[i], iMax);
            m_listLetterItem[i].gameObject.SetActive(isActive);
        }
    }

	/// <summary>
	/// Reads the items' transform positions, so the values are only meaningful after SetLetterData
	/// has placed the items.
	/// </summary>
	public void SetWorldPosition(List<ControlLetterData> listLetterDatas)
	{
		for (int i = 0, iMax = listLetterDatas.Count; i < iMax; ++i)
		{
			var pos = m_listLetterItem[i].transform.position;
			listLetterDatas[i].worldX = pos.x;
			listLetterDatas[i].worldY = pos.y;
		}
	}

    public void PlayStartEffect()
    {
        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
			m_listLetterItem[i].gameObject.SetActive(true);
    }

    /// <summary>
    /// Triggers the hide animation on each letter item, then waits a fixed second.
    /// </summary>
    public IEnumerator PlayEndEffect()
	{
        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
        {
            m_listLetterItem[i].HideLetter();
        }

        yield return new WaitForSeconds(1.0f);
    }

    public void SetSelectLetter(LETTER_LINE_RESULT result, int letterIndex)
    {
        if (result == LETTER_LINE_RESULT.LETTER_ADD)
        {
			// The selection length before the add picks the sound, so the first letter passes 0.
			SoundManager.Instance.PlayXylophoneSound(m_listSelectLetterItem.Count);
			m_listSelectLetterItem.Add(m_listLetterItem[letterIndex]);
            m_listLetterItem[letterIndex].SelectLetter();
        }
        else
        {
            // Any result other than LETTER_ADD is treated as a removal and returns the item to its
            // idle animation.
            m_listSelectLetterItem.Remove(m_listLetterItem[letterIndex]);
            m_listLetterItem[letterIndex].RemoveLetter();
        }
    }

    public void WordResult(WORD_RESULT result)
    {
        switch (result)
        {
            case WORD_RESULT.ANSWER_SUCCESS:
            case WORD_RESULT.EXTRA_SUCCESS:
            case WORD_RESULT.EVENT_SUCCESS:
            case WORD_RESULT.IMPURE_SUCCESS:
                for (int i = 0, iMax = m_listSelectLetterItem.Count; i < iMax; ++i)
                {
                    m_listSelectLetterItem[i].AnswerWord();
                }
                break;

            case WORD_RESULT.NOT_MATCH:
            case WORD_RESULT.ANSWER_ALREADY:
            case WORD_RESULT.EXTRA_ALREADY:
            case WORD_RESULT.EVENT_ALREADY:
                for (int i = 0, iMax = m_listSelectLetterItem.Count; i < iMax; ++i)
                {
                    m_listSelectLetterItem[i].FailWord();
                }
                break;
        }

        // Results that are not listed play no animation but still clear the selection.
        m_listSelectLetterItem.Clear();
    }

    public IEnumerator ShuffleLetter(List<ControlLetterData> listLetterData)
    {
        float shuffleTime = 0.0f;

        // Each phase advances by twice the frame time, so it lasts about half a second. The last
        // step can pass 1, and Vector3.Lerp clamps it.
        while (shuffleTime <= 1.0f)
        {
            shuffleTime += Time.deltaTime * 2.0f;

            for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
            {
                // Items move from their layout spots to the centre while turning -90 degrees, and
                // the root turns +90, so the two rotations cancel on screen.
                m_listLetterItem[i].transform.localPosition = Vector3.Lerp(new Vector3(m_listLetterData[i].localX, m_listLetterData[i].localY, 0.0f), Vector3.zero, shuffleTime);
                m_listLetterItem[i].transform.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 0, -90), shuffleTime);
            }

            m_transRootItem.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 0, 90), shuffleTime);
            yield return null;
        }

        // The swap happens while every item sits at the centre. SetLetterData(true) moves the
        // items to their new spots, so they are reset to zero right after.
        m_listLetterData = listLetterData;
        m_listSelectLetterItem.Clear();
        SetLetterItem();
        SetLetterData(true);

        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
        {
            m_listLetterItem[i].transform.localPosition = Vector3.zero;
        }

        shuffleTime = 0.0f;

        // Reverses the first phase: items travel from the centre to the new layout while both
        // rotations unwind to zero.
        while (shuffleTime <= 1.0f)
        {
            shuffleTime += Time.deltaTime * 2.0f;

            for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
            {
                m_listLetterItem[i].transform.localPosition = Vector3.Lerp(Vector3.zero, new Vector3(m_listLetterData[i].localX, m_listLetterData[i].localY, 0.0f), shuffleTime);
                m_listLetterItem[i].transform.localEulerAngles = Vector3.Lerp(new Vector3(0, 0, -90), Vector3.zero, shuffleTime);
            }

            m_transRootItem.localEulerAngles = Vector3.Lerp(new Vector3(0, 0, 90), Vector3.zero, shuffleTime);
            yield return null;
        }
    }
}
