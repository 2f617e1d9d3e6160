/*
 * Runs the first tutorial, where the player traces HOW and then WHO over the letters of the level
 * title. SetData takes the letter controller and dough effect, and SetLevelData shuffles the title
 * onto a circle and records each letter's world point. m_listLetterData and m_listLetterPoint
 * share indices, and m_listlinePointIndex holds the dragged path as indices into both. Steps
 * advance through ChangeTutotrialStep: StartTutorial waits 0.2 s, borrows the letter controller
 * under this object and enters DRAW_HOW. Update turns pointer drags into a traced word, CheckWord
 * advances on a correct word, and END_TUTORIAL records the clear, returns the controller and
 * destroys this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class Tutorial001 : BaseTutorial
{
    public GameObject m_objBack;
    public GameObject m_objExplain;
    public Text m_textExplain;
    public ControllerShowAnyLetter m_showDragGuide;
    private Transform m_transControlLetterParent;

    private ControllerLetter m_controllerLetter;
    private EffectDough m_effectDough;
    private InGameData m_gameData;

    public LineRenderer m_lineRenderer;
    /// <summary>
    /// OnEnable replaces this initial value with EFFECT_START.
    /// </summary>
    private TUTORIAL_STEP m_tutorialStep = TUTORIAL_STEP.START_TUTORIAL;

    enum TUTORIAL_STEP
    {
        EFFECT_START = 0,
        START_TUTORIAL = 1,
        DRAW_HOW = 2,
        EFFECT_HOW = 3,
        DRAW_WHO = 4,
        END_TUTORIAL = 5,
    }

    #region Tutorial-Draw

    private List<ControlLetterData> m_listLetterHOWData = new List<ControlLetterData>();
    private List<ControlLetterData> m_listLetterWHOData = new List<ControlLetterData>();
    private List<ControlLetterData> m_listLetterData = new List<ControlLetterData>();
    private List<Vector3> m_listLetterPoint = new List<Vector3>();
    private List<int> m_listlinePointIndex = new List<int>();
    private List<Vector3> m_listlinePoint = new List<Vector3>();
    /// <summary>
    /// Distance in world units within which the pointer counts as touching a letter point.
    /// </summary>
    private float m_radius = 0.45f;
    private StringBuilder sb = new StringBuilder();
    #endregion

    protected override void OnEnable()
    {
        ChangeTutotrialStep(TUTORIAL_STEP.EFFECT_START);
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    public void SetData(ControllerManager controlManager)
    {
        m_controllerLetter = controlManager.m_controllerLetter;
        m_effectDough = controlManager.m_effectDough;
    }

    public void SetLevelData(InGameData gameData, bool isShowDoughEffect = false)
    {
        m_gameData = gameData;

        SetLetterData();
        m_controllerLetter.SetLetterData(m_listLetterData);
        m_controllerLetter.SetWorldPosition(m_listLetterData);

        // Runs after the controller's SetWorldPosition call on the same list, because it reads
        // each entry's worldX and worldY into m_listLetterPoint.
        SetLetterData(m_listLetterData);

        m_effectDough.SetData(isShowDoughEffect);

        //다른 레벨은 레벨시작 -> 이펙트-> 게임 시작
        //튜토리얼은 게임 시작->레벨 시작 -> 이펙트 

    }

    private void SetLetterData()
    {
        m_listLetterData.Clear();
        m_listLetterHOWData.Clear();
        m_listLetterWHOData.Clear();
        // Each character of the table title becomes one letter, duplicates included.
        char[] chrarray = m_gameData.m_tableData.title.ToCharArray();

        ShuffleArray(chrarray);

        int length = chrarray.Length;

        for (int i = 0; i < length; i++)
        {
            Vector3 pos = GetLetterLocalPosition(i, length);
            m_listLetterData.Add(new ControlLetterData(pos.x, pos.y, chrarray[i].ToString()));
        }
        //튜토리얼 글자 다시
        m_listLetterHOWData.Add(GetLetterDataByLetter("H"));
        m_listLetterHOWData.Add(GetLetterDataByLetter("O"));
        m_listLetterHOWData.Add(GetLetterDataByLetter("W"));

        // Both guide lists hold the same entry objects as m_listLetterData, taking the first match
        // in shuffled order, or null where the title lacks that letter.
        m_listLetterWHOData.Add(GetLetterDataByLetter("W"));
        m_listLetterWHOData.Add(GetLetterDataByLetter("H"));
        m_listLetterWHOData.Add(GetLetterDataByLetter("O"));

    }

    private ControlLetterData GetLetterDataByLetter(string letter)
    {
        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; i++)
        {
            if (m_listLetterData[i].letter == letter)
            {
                return m_listLetterData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Performs array.Length swaps of two independently drawn random indices; when the two indices
    /// coincide, that step leaves the array unchanged.
    /// </summary>
    void ShuffleArray<T>(T[] array)
    {
        int randomIndex1;
        int randomIndex2;
        T temp;
        for (int index = 0; index < array.Length; index++)
        {
            randomIndex1 = UnityEngine.Random.Range(0, array.Length);
            randomIndex2 = UnityEngine.Random.Range(0, array.Length);
            temp = array[randomIndex1];

            array[randomIndex1] = array[randomIndex2];
            array[randomIndex2] = temp;
        }
    }

    /// <summary>
    /// Spreads letters evenly on a ring starting at the bottom: with 3 letters the step is 120
    /// degrees, giving angles -90, 30 and 150, and index 1 lands at about (155.9, 75) with radius
    /// 150.
    /// </summary>
    private Vector3 GetLetterLocalPosition(int index, int length)
    {
        float angle = 360.0f / length;
        float posX = GetPosiX(angle * index - 90.0f, length);
        float posY = GetPosiY(angle * index - 90.0f, length);
        return new Vector3(posX, posY, 0);
    }

    /// <summary>
    /// Radius is 150 below 7 letters and 160 from 7 up, and only x is scaled by 1.2, so the ring is
    /// wider than it is tall.
    /// </summary>
    private float GetPosiX(float angle, int length)
    {
        float radius = (length < 7) ? 150.0f : 160.0f;
        return radius * Mathf.Cos((angle * Mathf.PI) / 180.0f) * 1.2f;
    }

    private float GetPosiY(float angle, int length)
    {
        float radius = (length < 7) ? 150.0f : 160.0f;
        return radius * Mathf.Sin((angle * Mathf.PI) / 180.0f);
    }

    //튜토리얼 진행상황
    public override void StartTutorial()
    {
        // Invoke finds the method by name, so renaming WaitStartTutorial breaks this delayed call.
        Invoke("WaitStartTutorial", 0.2f);
        base.StartTutorial();
    }

    void WaitStartTutorial()
    {
        ChangeTutotrialStep(TUTORIAL_STEP.START_TUTORIAL);
    }

    /// <summary>
    /// Remembers the letter controller's parent and moves the controller under this object until
    /// EndTutorial puts it back. START_TUTORIAL never stays the current step, because this moves
    /// straight on to DRAW_HOW.
    /// </summary>
    void SetTutorial()
    {
        m_transControlLetterParent = m_controllerLetter.transform.parent;
        m_controllerLetter.transform.SetParent(transform);

        m_objBack.SetActive(true);
        ChangeTutotrialStep(TUTORIAL_STEP.DRAW_HOW);
    }

    /// <summary>
    /// Called on pointer release. Update only reaches it in DRAW_HOW or DRAW_WHO, so the else
    /// branch handles DRAW_WHO. A wrong trace, even an empty one, is still passed to InputWord with
    /// "1" appended, and the step stays where it is.
    /// </summary>
    void CheckWord()
    {
        string str = GetSelectText();

        if (m_tutorialStep == TUTORIAL_STEP.DRAW_HOW)
        {
            if (str == "HOW")
            {
                MonoSingleTon<GameManager>.Instance.InputWord(str);
                ChangeTutotrialStep(TUTORIAL_STEP.EFFECT_HOW);
            }
            else
            {
                MonoSingleTon<GameManager>.Instance.InputWord(str + "1");
                
            }
        }
        else
        {
            if (str == "WHO")
            {
                MonoSingleTon<GameManager>.Instance.InputWord(str);
                ChangeTutotrialStep(TUTORIAL_STEP.END_TUTORIAL);
            }
            else
            {
                MonoSingleTon<GameManager>.Instance.InputWord(str + "1");
            }
        }
    }

    void ChangeTutotrialStep(TUTORIAL_STEP step)
    {
        m_tutorialStep = step;
        switch (m_tutorialStep)
        {
            case TUTORIAL_STEP.EFFECT_START:
                {
                    m_objBack.SetActive(false);
                    break;
                }
            case TUTORIAL_STEP.START_TUTORIAL:
                {
                    SetTutorial();
                    break;
                }
            case TUTORIAL_STEP.DRAW_HOW:
                {
                    m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("Drag1");
                    break;
                }
            case TUTORIAL_STEP.EFFECT_HOW:
                {
                    StartCoroutine(WaitHOWEffect());
                    break;
                }
            case TUTORIAL_STEP.DRAW_WHO:
                {
                    m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("Drag2");
                    break;
                }
            case TUTORIAL_STEP.END_TUTORIAL:
                {
                    EndTutorial();
                    break;
                }
        }
    }

    /// <summary>
    /// While the step is EFFECT_HOW, Update hides the guide and ignores drags, so this 1.5 s pause
    /// blocks input until DRAW_WHO.
    /// </summary>
    IEnumerator WaitHOWEffect()
    {
        m_objBack.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        m_objBack.SetActive(true);
        ChangeTutotrialStep(TUTORIAL_STEP.DRAW_WHO);
    }

    void EndTutorial()
    {
        Singleton<GameDataManager>.Instance.tutorial.ClearTutorial(TUTORIAL_LEVEL.TUTORIAL_001);

        // The controller goes back to its old parent first, because destroying this object also
        // destroys its children.
        m_controllerLetter.transform.SetParent(m_transControlLetterParent);

        Destroy(gameObject);
    }

    #region Tutorial-Draw

    public void SetLetterData(List<ControlLetterData> listLetterData)
    {
        m_listLetterData = listLetterData;
        SetPointData();
    }

    /// <summary>
    /// Rebuilds the world points in the same order as m_listLetterData, so an index from
    /// GetNearestPosition addresses both lists.
    /// </summary>
    private void SetPointData()
    {
        m_listLetterPoint.Clear();

        for (int i = 0, iMax = m_listLetterData.Count; i < iMax; i++)
        {
            m_listLetterPoint.Add(new Vector3(m_listLetterData[i].worldX, m_listLetterData[i].worldY, 0));
        }
    }

    private void Update()
    {
        // Outside the two drawing steps the guide stays hidden and no drag is tracked.
        if (m_tutorialStep != TUTORIAL_STEP.DRAW_HOW && m_tutorialStep != TUTORIAL_STEP.DRAW_WHO)
        {
            HideDragGuide();
            return;
        }
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY)
        {
            return;
        }       

        // A new press discards the previous trace.
        if (Input.GetMouseButtonDown(0))
        {
            m_lineRenderer.positionCount = 0;
            m_listlinePointIndex.Clear();
            m_listlinePoint.Clear();
        }

        if (Input.GetMouseButton(0))
        {
            Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePoint.z = 0;

            // Needs at least one letter point, because an empty list yields -1 here and that value
            // is used as an index.
            int nearestIndex = GetNearestPosition(mousePoint);
            Vector3 nearestPoint = m_listLetterPoint[nearestIndex];

            if (Vector3.Distance(nearestPoint, mousePoint) < m_radius)
            {
                // Returning to the second-to-last selected letter undoes the last one: with path
                // [2, 5, 1], touching letter 5 removes 1 and leaves [2, 5].
                if (m_listlinePointIndex.Count >= 2 && m_listlinePointIndex[m_listlinePointIndex.Count - 2] == nearestIndex)
                {
                    SetLetter(LETTER_LINE_RESULT.LETTER_REMOVE, m_listlinePointIndex[m_listlinePointIndex.Count - 1]);
                }
                else if (!m_listlinePointIndex.Contains(nearestIndex))
                {
                    SetLetter(LETTER_LINE_RESULT.LETTER_ADD, nearestIndex);
                }
                else if (m_listlinePointIndex[m_listlinePointIndex.Count - 1] == nearestIndex)
                {
                    SetLinePosition(m_listLetterPoint[nearestIndex]);
                }
                else
                {
                    SetLinePosition(mousePoint);
                }

            }
            else
            {
                SetLinePosition(mousePoint);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // The word is read before the path is cleared, because GetSelectText builds it from
            // m_listlinePointIndex.
            CheckWord();
            m_lineRenderer.positionCount = 0;
            m_listlinePointIndex.Clear();
            m_listlinePoint.Clear();
        }

        if (m_listlinePoint.Count > 0)
        {
            SetLineRenderer();
        }
        // Input.anyKey is also true while a mouse button is held, so the guide and the explanation
        // show only when nothing is pressed.
        if (Input.anyKey)
        {
            HideDragGuide();
        }
        else
        {
            ShowDragGuide();
        }
    }

    /// <summary>
    /// Returns the index of the closest letter point, keeping the first one on ties, or -1 when
    /// there are no points.
    /// </summary>
    private int GetNearestPosition(Vector3 point)
    {
        float minDistance = float.MaxValue;
        int nearestIndex = -1;
        for (int i = 0; i < m_listLetterPoint.Count; i++)
        {
            float distance = Vector3.Distance(point, m_listLetterPoint[i]);
            if (distance < minDistance)
            {
                minDistance = distance;
                nearestIndex = i;
            }
        }
        return nearestIndex;
    }

    /// <summary>
    /// Resizes the line to one point per selected letter plus a trailing pointer point, trimming
    /// from the front when the line is too long. With two letters selected it becomes [letterA,
    /// letterB, currentPosition].
    /// </summary>
    private void SetLinePosition(Vector3 currentPosition)
    {
        while (m_listlinePointIndex.Count + 1 > m_listlinePoint.Count)
        {
            m_listlinePoint.Add(Vector3.zero);
        }
        while (m_listlinePointIndex.Count + 1 < m_listlinePoint.Count)
        {
            m_listlinePoint.RemoveAt(0);
        }

        for (int i = 0, iMax = m_listlinePointIndex.Count; i < iMax; i++)
        {
            m_listlinePoint[i] = m_listLetterPoint[m_listlinePointIndex[i]];
        }
        m_listlinePoint[m_listlinePoint.Count - 1] = currentPosition;
    }

    /// <summary>
    /// Keeps the line points and the selected indices in step and skips duplicates on add. It then
    /// tells the letter controller and shows the current trace in the game's monitor text.
    /// </summary>
    private void SetLetter(LETTER_LINE_RESULT result, int index)
    {
        switch (result)
        {
            case LETTER_LINE_RESULT.LETTER_ADD:
                {
                    if (!m_listlinePoint.Contains(m_listLetterPoint[index]))
                    {
                        m_listlinePoint.Add(m_listLetterPoint[index]);
                    }
                    if (!m_listlinePointIndex.Contains(index))
                    {
                        m_listlinePointIndex.Add(index);
                    }
                    break;
                }
            case LETTER_LINE_RESULT.LETTER_REMOVE:
                {
                    if (m_listlinePoint.Contains(m_listLetterPoint[index]))
                    {
                        m_listlinePoint.Remove(m_listLetterPoint[index]);
                    }
                    if (m_listlinePointIndex.Contains(index))
                    {
                        m_listlinePointIndex.Remove(index);
                    }
                    break;
                }
        }

        m_controllerLetter.SetSelectLetter(result, index);

        MonoSingleTon<GameManager>.Instance.SetMonitorText(GetSelectText());
    }

    private void SetLineRenderer()
    {
        // The line renderer draws the smoothed points from SmoothPoint, not the raw path.
        List<Vector3> listSmoothPoint = SmoothPoint.GetSmoothPoints(m_listlinePoint.ToArray(), 5);
        m_lineRenderer.positionCount = listSmoothPoint.Count;
        for (int i = 0, iMax = listSmoothPoint.Count; i < iMax; i++)
        {
            m_lineRenderer.SetPosition(i, listSmoothPoint[i]);
        }
    }

    private string GetSelectText()
    {
        // Clears the shared builder, which every call reuses, then appends the letters in drag
        // order.
        sb.Remove(0, sb.Length);
        for (int i = 0, iMax = m_listlinePointIndex.Count; i < iMax; i++)
        {
            sb.Append(m_listLetterData[m_listlinePointIndex[i]].letter);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Only one guide list is shown, chosen by the current drawing step.
    /// </summary>
    private void ShowDragGuide()
    {
        if (m_tutorialStep == TUTORIAL_STEP.DRAW_WHO)
        {
            m_showDragGuide.ShowGuide(m_listLetterWHOData);
        }

        if (m_tutorialStep == TUTORIAL_STEP.DRAW_HOW)
        {
            m_showDragGuide.ShowGuide(m_listLetterHOWData);
        }

        m_objExplain.SetActive(true);
    }

    private void HideDragGuide()
    {
        m_showDragGuide.RemoveGuid();
        m_objExplain.SetActive(false);
    }

    #endregion
}
