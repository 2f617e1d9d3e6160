/*
 * Fills one daily mission row from a GameDailyMissionData and reports clicks on it. A parent calls
 * SetData with the mission and a selection callback, and a click then plays the OK sound and hands
 * the stored mission back through that callback. The click listener is tied to OnEnable and
 * OnDisable, so it is attached once per enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDailyMissionItem : MonoBehaviour
{
    #region LCS
    public Button m_btnDailyMission;

    public Image m_imgIcon;

    public Image m_imgText;

    public Transform m_transCoinsText;

    public Image m_imgCoinIcon;

    public RectTransform m_rectCoinIcon;

    public Text m_textCoin;

    public GameObject m_objReward;

    public GameObject m_objClear;


    [SerializeField]
    public Sprite[] m_arraySpriteIcon;

    [SerializeField]
    public Sprite[] m_arraySpriteText;

    [SerializeField]
    public Sprite[] m_arraySpriteCoin;




    /// <summary>
    /// Set by SetData. A click before SetData, or with a null callback, only plays the sound.
    /// </summary>
    UnityEngine.Events.UnityAction<GameDailyMissionData> m_actionSelectDailyMission;
    GameDailyMissionData m_dailyMissionData;


    #endregion

    #region MSGPCS
    void OnEnable()
    {
        AddButtonEvent();
    }

    void OnDisable()
    {
        RemoveButtonEvent();
    }
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        m_btnDailyMission.onClick.AddListener(OnClickDailyMission);
    }

    void RemoveButtonEvent()
    {
        m_btnDailyMission.onClick.RemoveListener(OnClickDailyMission);
    }

    void OnClickDailyMission()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        if (m_actionSelectDailyMission != null)
            m_actionSelectDailyMission(m_dailyMissionData);
    }


    public void SetData(GameDailyMissionData dailyMissionData, UnityEngine.Events.UnityAction<GameDailyMissionData> actionSelectDailyMission)
    {
        m_dailyMissionData = dailyMissionData;
        m_actionSelectDailyMission = actionSelectDailyMission;

        // index is 1-based: mission 1 uses element 0 of each of the three sprite arrays, so each
        // array needs at least as many entries as the highest index.
        m_imgIcon.sprite = m_arraySpriteIcon[m_dailyMissionData.index - 1];
        m_imgText.sprite = m_arraySpriteText[m_dailyMissionData.index - 1];

        // Exactly one of the reward and clear markers is shown, depending on isClear.
        m_objReward.SetActive(!m_dailyMissionData.saveData.isClear);
        m_objClear.SetActive(m_dailyMissionData.saveData.isClear);

        SetCoinIcon();
        SetCoinText();
    }

    void SetCoinIcon()
    {
        Sprite spriteCoinIcon = m_arraySpriteCoin[m_dailyMissionData.index - 1];
        m_imgCoinIcon.sprite = spriteCoinIcon;
        // Width is fixed at 80 and height keeps the sprite's aspect ratio, e.g. a 160x200 sprite
        // gives 80x100.
        m_rectCoinIcon.sizeDelta = new Vector2(80f, spriteCoinIcon.rect.height * (80f / spriteCoinIcon.rect.width));
    }

    void SetCoinText()
    {
        m_textCoin.text = m_dailyMissionData.reward.ToString();
        // Shifts the text root right by half the text's preferred width, e.g. 30 for a 60-wide
        // number.
        m_transCoinsText.localPosition = new Vector3(m_textCoin.preferredWidth / 2, 0, 0);
    }
    #endregion
}
