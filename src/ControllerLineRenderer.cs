/*
 * Turns mouse drags into a letter selection and draws the connecting line. During play, and
 * outside the tutorial, the pointer snaps to the nearest letter within a radius. Entering a new
 * letter adds it, moving back to the previous letter removes the last one, and release sends the
 * spelled text to GameManager.InputWord. Each change is reported to the action given to SetAction
 * and to SetMonitorText.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ControllerLineRenderer : MonoBehaviour
{
	public LineRenderer m_lineRenderer;

	private UnityEngine.Events.UnityAction<LETTER_LINE_RESULT, int> m_actionLetterState;

	List<ControlLetterData> m_listLetterData = new List<ControlLetterData>();
	List<Vector3> m_listLetterPoint = new List<Vector3>();

	/// <summary>
	/// Holds letter indices in pick order. m_listlinePoint holds their positions plus a trailing
	/// pointer point.
	/// </summary>
	List<int> m_listlinePointIndex = new List<int>();
	List<Vector3> m_listlinePoint = new List<Vector3>();

	/// <summary>
	/// The world-space distance within which the pointer counts as touching a letter.
	/// </summary>
	float m_radius = 0.45f;

	StringBuilder sb = new StringBuilder();

	void OnDisable()
	{
		m_lineRenderer.positionCount = 0;
		m_listlinePointIndex.Clear();
		m_listlinePoint.Clear();
	}

	public void SetAction(UnityEngine.Events.UnityAction<LETTER_LINE_RESULT, int> actionLetterState)
	{
		m_actionLetterState = actionLetterState;
	}

	public void SetLetterData(List<ControlLetterData> listLetterData)
	{
		m_listLetterData = listLetterData;
		SetPointData();
	}

	void SetPointData()
	{
		m_listLetterPoint.Clear();

		for (int i = 0, iMax = m_listLetterData.Count; i < iMax; ++i)
		{
			m_listLetterPoint.Add(new Vector3(m_listLetterData[i].worldX, m_listLetterData[i].worldY, 0));
		}
	}

	void Update()
	{
		if (Singleton<GameDataManager>.Instance.tutorial.m_isTutorial)
			return;

		if (Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY)
			return;

		if (Input.GetMouseButtonDown(0))
		{
			// A new press discards any line left over from the previous drag.
			m_lineRenderer.positionCount = 0;
			m_listlinePointIndex.Clear();
			m_listlinePoint.Clear();
		}

		if (Input.GetMouseButton(0))
		{
			Vector3 currentPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			currentPosition.z = 0.0f;

			// Needs at least one letter point, because the result is used directly as an index.
			int index = GetNearestPosition(currentPosition);
			Vector3 letterPosition = m_listLetterPoint[index];

			if (Vector3.Distance(letterPosition, currentPosition) < m_radius)
			{
				// Moving back onto the second-to-last pick undoes the last one: with picks 2,5,1,
				// hovering 5 removes 1.
				if (m_listlinePointIndex.Count >= 2 && m_listlinePointIndex[m_listlinePointIndex.Count - 2] == index)
				{
					SetLetter(LETTER_LINE_RESULT.LETTER_REMOVE, m_listlinePointIndex[m_listlinePointIndex.Count - 1]);
				}
				else if (!m_listlinePointIndex.Contains(index))
				{
					SetLetter(LETTER_LINE_RESULT.LETTER_ADD, index);
				}
				else if (m_listlinePointIndex[m_listlinePointIndex.Count - 1] == index)
				{
					SetLinePosition(m_listLetterPoint[index]);
				}
				else
				{
					SetLinePosition(currentPosition);
				}
			}
			else {
				SetLinePosition(currentPosition);
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			MonoSingleTon<GameManager>.Instance.InputWord(GetSelectText());

			m_lineRenderer.positionCount = 0;
			m_listlinePointIndex.Clear();
			m_listlinePoint.Clear();
		}

		if (m_listlinePoint.Count > 0)
		{
			SetLineRenderer();
		}
	}

	int GetNearestPosition(Vector3 point)
	{
		float minDistance = float.MaxValue;
		int index = -1;

		for (int i = 0; i < m_listLetterPoint.Count; ++i)
		{
			float distance = Vector3.Distance(point, m_listLetterPoint[i]);

			if (distance < minDistance)
			{
				minDistance = distance;
				index = i;
			}
		}

		return index;
	}

	void SetLinePosition(Vector3 currentPosition)
	{
		// Sizes the point list to the pick count plus one, rewrites the picked positions and puts
		// the pointer last, so 3 picks give 4 points.
		while (m_listlinePointIndex.Count + 1 > m_listlinePoint.Count)
		{
			m_listlinePoint.Add(Vector3.zero);
		}

		while (m_listlinePointIndex.Count + 1 < m_listlinePoint.Count)
		{
			m_listlinePoint.RemoveAt(0);
		}

		for (int i = 0, iMax = m_listlinePointIndex.Count; i < iMax; ++i)
		{
			m_listlinePoint[i] = m_listLetterPoint[m_listlinePointIndex[i]];
		}

		m_listlinePoint[m_listlinePoint.Count - 1] = currentPosition;
	}

	void SetLetter(LETTER_LINE_RESULT result, int index)
	{
		switch (result)
		{
			case LETTER_LINE_RESULT.LETTER_ADD:
				if (!m_listlinePoint.Contains(m_listLetterPoint[index]))
					m_listlinePoint.Add(m_listLetterPoint[index]);

				if (!m_listlinePointIndex.Contains(index))
					m_listlinePointIndex.Add(index);
				break;

			case LETTER_LINE_RESULT.LETTER_REMOVE:
				if (m_listlinePoint.Contains(m_listLetterPoint[index]))
					m_listlinePoint.Remove(m_listLetterPoint[index]);

				if (m_listlinePointIndex.Contains(index))
					m_listlinePointIndex.Remove(index);
				break;
		}

		if (m_actionLetterState != null)
			m_actionLetterState(result, index);

		MonoSingleTon<GameManager>.Instance.SetMonitorText(GetSelectText());
	}

	void SetLineRenderer()
	{
		// Runs on each frame that has points, and replaces every line position with the smoothed
		// path.
		List<Vector3> smoothPoints = SmoothPoint.GetSmoothPoints(m_listlinePoint.ToArray(), 5);

		m_lineRenderer.positionCount = smoothPoints.Count;
		for (int i = 0, iMax = smoothPoints.Count; i < iMax; ++i)
		{
			m_lineRenderer.SetPosition(i, smoothPoints[i]);
		}
	}

	/// <summary>
	/// Spells the word from the picked letters in pick order, reusing one StringBuilder.
	/// </summary>
	string GetSelectText()
	{
        sb.Remove(0, sb.Length);
		for (int i = 0, iMax = m_listlinePointIndex.Count; i < iMax; ++i)
		{
            sb.Append(m_listLetterData[m_listlinePointIndex[i]].letter);
        }

        return sb.ToString();
	}
}
