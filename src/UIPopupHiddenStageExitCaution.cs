/*
 * Asks whether to leave a hidden stage and acts on the answer only after the close animation ends.
 * Yes, No and the back key each record a SELECT_TYPE and call Close, and OnCompleteCloseAniamtion
 * then reads that choice. Yes ends the game, switches to a normal game on the next theme and
 * starts it. No puts the game back into PLAY. Button listeners exist only between the end of the
 * open animation and Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupHiddenStageExitCaution : PopupBaseAnimation
{
    [SerializeField]
    public Text m_textTitle;

    [SerializeField]
    public Text m_textExplain1;

    [SerializeField]
    public Text m_textExplain2;

    [SerializeField]
    public Button m_btnYes;

    [SerializeField]
    public Button m_btnNo;

    enum SELECT_TYPE
    {
        YES,
        NO,
    }

    /// <summary>
    /// Read once the close animation completes. Every path in this class that calls Close sets it
    /// first.
    /// </summary>
    SELECT_TYPE m_selectType;



    #region MSGPCS
    public override void AndroidBackKey()
    {
        // Back key counts as No, so the game resumes in play state, unless a choice is already
        // closing the popup.
        if (popupState == POPUP_ANIMATION_STATE.CLOSE_PLAYING_ANIMATION)
            return;
        m_selectType = SELECT_TYPE.NO;

        Close();

        base.AndroidBackKey();
    }

    public override void Close()
    {
        RemoveButtonEvent();

        base.Close();
    }
    #endregion

    #region MSGMCS
    protected override void OnEnable()
    {
        SetText();

        base.OnEnable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        AddButtonEvent();

        base.OnCompleteOpenAniamtion();
    }

    protected override void OnCompleteCloseAniamtion()
    {
        if (m_selectType == SELECT_TYPE.YES)
        {
            // State, type and theme are all set before NewGame, so the new game starts as a normal
            // game on the next theme.
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.END);
            Singleton<GameDataManager>.Instance.ingame.SetGameType(GAME_TYPE.NORMAL);
            Singleton<GameDataManager>.Instance.ingame.SetNextTheme();

            MonoSingleTon<GameManager>.Instance.NewGame();
        }
        else
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);

        base.OnCompleteCloseAniamtion();
    }
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        m_btnYes.onClick.AddListener(OnClickYes);
        m_btnNo.onClick.AddListener(OnClickNo);
    }

    void RemoveButtonEvent()
    {
        m_btnYes.onClick.RemoveListener(OnClickYes);
        m_btnNo.onClick.RemoveListener(OnClickNo);
    }

    void OnClickYes()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        m_selectType = SELECT_TYPE.YES;

        Close();
    }

    void OnClickNo()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);

        m_selectType = SELECT_TYPE.NO;

        Close();
    }
    
    void SetText()
    {
        // All three texts come from translation keys and are refreshed each time the popup is
        // enabled.
        m_textTitle.text = Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage6");
        m_textExplain1.text = Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage7");
        m_textExplain2.text = Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage8");
    }
    #endregion
}
