/*
 * A list cell that shows either a level entry or an in-house ad banner, depending on whether
 * SetData or SetAD was called last. The button listener is added on enable and removed on disable.
 * A click passes the stored level to the selection callback and opens the ad link when ad data is
 * set. In level mode the number label pushes an image to its left, and three markers show the
 * level's save state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// UI Level List Item
/// </summary>
public class UILevelListItem : MonoBehaviour
{
    #region 보유 컴포넌트
    public Button    m_btnLevel;
    public Transform m_transLevelImg;
    public Text      m_textLevel;
    public GameObject m_objSolved;
    public GameObject m_objNoSolved;
    public GameObject m_objPlay;
    public GameObject m_objLevel;
    public GameObject m_objAD;
    public Image      m_imgAD;

    GameBoostInHouseData m_inhouseData;
    GameLevelData    m_levelData;
    UnityAction<GameLevelData>   m_actionSelectLevel;
    #endregion

    #region Open/Close 처리
    void OnEnable()
    {
        AddButtonEvent();
    }

    void OnDisable()
    {
        RemoveButtonEvent();
    }
    #endregion

    #region 버튼 처리 및 이벤트

    void AddButtonEvent()
    {
        m_btnLevel.onClick.AddListener(OnClickLevel);
    }

    void RemoveButtonEvent()
    {
        m_btnLevel.onClick.RemoveListener(OnClickLevel);
    }

    void OnClickLevel()
    {
        if (m_actionSelectLevel != null)
        {
            m_actionSelectLevel(m_levelData);
        }

        // SetData clears the ad data and SetAD clears the callback, so after either call only one
        // of these two branches can run.
        if (m_inhouseData != null)
        {
            Application.OpenURL(m_inhouseData.adlink);
         }
    }
    #endregion

    #region 데이터 설정

    /// <summary>
    /// 데이터 설정
    /// </summary>
    public void SetData(GameLevelData levelData, UnityAction<GameLevelData> actionSelectLevel)
    {
        //Home House disable, Level enable
        this.m_inhouseData = null;
        m_objLevel.SetActive(true);
        m_objAD.SetActive(false);

        m_levelData         = levelData;
        m_actionSelectLevel = actionSelectLevel;

        // 레벨 텍스트 설정
        SetLevelText();
        // Progress 설정
        SetProgress();
    }

    public void SetAD(GameBoostInHouseData inHouseData)
    {
        this.m_actionSelectLevel = null;
        this.m_inhouseData = inHouseData;

        //Home House enable, Level disable
        m_objLevel.SetActive(false);
        m_objAD.SetActive(true);
        this.m_imgAD.sprite = inHouseData.adimgSprite;
    }

    /// <summary>
    /// 레벨 텍스트 설정
    /// </summary>
    void SetLevelText()
    {
        // Level Text
        m_textLevel.text = m_levelData.levelIndex.ToString();

        // Puts the image left of the centred number, at half the text's preferred width plus 5
        // units; for example, a width of 30 gives x = -20.
        m_transLevelImg.localPosition = new Vector3(-((m_textLevel.preferredWidth / 2f) + 5), 0, 0);
    }

    /// <summary>
    /// Progress 설정
    /// </summary>
    void SetProgress()
    {
        // These three markers exclude each other unless isClear and isPlay are both true, in which
        // case all three are hidden.
        m_objNoSolved.SetActive(!m_levelData.saveData.isClear && !m_levelData.saveData.isPlay);
        m_objSolved.SetActive(m_levelData.saveData.isClear && !m_levelData.saveData.isPlay);
        m_objPlay.SetActive(!m_levelData.saveData.isClear && m_levelData.saveData.isPlay);
    }
    #endregion
}
