/*
 * Celebrates a cleared daily mission and pays out its coin reward with an animation. On enable it
 * resets the OK button and icon colour, then fills the texts, coin icon and layout from the
 * current daily mission. OK plays the coin effect with the reward and passes Close as its
 * callback, so the popup closes after the coins have moved. When the close animation ends, the
 * current scene is replaced by the daily mission scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupResultDailyMissionClear : PopupBaseAnimation
{
    #region LCS
    public RectTransform m_rectCoin;

    public Image m_imgCoinIcon;

    public Text m_textCoin;

    public Button m_btnOK;

    public Text m_textExplain1;

    public Text m_textExplain2;

    public GameObject m_objParticle;

    public UIDailyGiftCoinEffect m_coinEffect;

    [SerializeField]
    public Sprite[] m_arraySptiteCoinIcon;
    #endregion

    #region MSGPCS
    public override void AndroidBackKey()
    {
        base.AndroidBackKey();
    }
    #endregion

    #region MSGMCS
    protected override void OnEnable()
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.LEVELCLEAR);

        m_btnOK.gameObject.SetActive(true);

        m_imgCoinIcon.color = Color.white;

        base.OnEnable();

        SetData();
    }

    protected override void OnDisable()
    {
        m_objParticle.SetActive(false);

        base.OnDisable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        AddButtonEvent();

        m_objParticle.SetActive(true);

        base.OnCompleteOpenAniamtion();
    }

    protected override void OnCompleteCloseAniamtion()
    {        
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneDailyMission>();

        base.OnCompleteCloseAniamtion();
    }

    public override void Close()
    {
        m_coinEffect.gameObject.SetActive(false);

        base.Close();
    }
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        m_btnOK.onClick.AddListener(OnClickOK);
    }

    void RemoveButtonEvent()
    {
        m_btnOK.onClick.RemoveListener(OnClickOK);
    }

    void OnClickOK()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        // The listener is removed at once and the button hidden, so the payout cannot be started
        // twice.
        RemoveButtonEvent();

        m_btnOK.gameObject.SetActive(false);
        m_coinEffect.gameObject.SetActive(true);

        GameDailyMissionData dailyMissionData = Singleton<GameDataManager>.Instance.dailyMission.GetCurrentDailyMissionData();
        // Close is the completion callback, and it also hides the coin effect again.
        m_coinEffect.MoveCoin(dailyMissionData.reward, Close, true);
    }

    void SetData()
    {
        m_coinEffect.gameObject.SetActive(false);

        GameDailyMissionData dailyMissionData = Singleton<GameDataManager>.Instance.dailyMission.GetCurrentDailyMissionData();

        // With no current mission, the texts, icon and layout keep what they held from the last
        // opening.
        if (dailyMissionData == null)
            return;

        m_textExplain1.text = "CONGRATS!";
        m_textExplain2.text = Singleton<TranslateManager>.Instance.GetTranslateText("You have completed your firest mission.");

        m_textCoin.text = string.Format("{0} COINS", dailyMissionData.reward);
        
        m_imgCoinIcon.sprite = m_arraySptiteCoinIcon[dailyMissionData.index - 1];

        // Icons taller than 150 are scaled down to 150 high, keeping the aspect ratio, e.g.
        // 200x300 becomes 100x150. Smaller ones use native size.
        if(m_imgCoinIcon.sprite.textureRect.height > 150f)
            m_rectCoin.sizeDelta = new Vector2(m_imgCoinIcon.sprite.textureRect.width * 150f / m_imgCoinIcon.sprite.textureRect.height, 150f);
        else
            m_imgCoinIcon.SetNativeSize();
        // Places the coin text 32 units below the rect's bottom edge, e.g. -(32 + 75) = -107 for a
        // 150-high rect.
        m_textCoin.transform.localPosition = new Vector3(0, -(32f + m_rectCoin.sizeDelta.y / 2f), 0);
    }
    #endregion


}
