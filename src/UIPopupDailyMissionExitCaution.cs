/*
 * Confirms whether to leave a daily mission game. Yes, No and the back key only record a choice
 * and start the close animation. The choice is acted on when that animation ends: Yes ends the
 * game and switches the current scene to UISceneDailyMission, and otherwise the game state goes
 * back to PLAY. Button listeners exist only between the end of the open animation and the start of
 * closing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPopupDailyMissionExitCaution : PopupBaseAnimation {

    public Text m_textTitle;
    public Text m_textExplain;

    public Button m_btnYes;
    public Button m_btnNo;

    enum SELECT_TYPE
    {
        YES,
        NO
    }
    /// <summary>
    /// Set before each Close call made in this class and read only in OnCompleteCloseAniamtion.
    /// </summary>
    SELECT_TYPE m_selectType;

    /// <summary>
    /// The back key counts as "No", which returns the game to PLAY when the close animation ends;
    /// while that animation plays, the choice already made stands.
    /// </summary>
    public override void AndroidBackKey()
    {
        if (popupState == POPUP_ANIMATION_STATE.CLOSE_PLAYING_ANIMATION)
            return;
        m_selectType = SELECT_TYPE.NO;
        Close();
        base.AndroidBackKey();
    }

    public override void Close()
    {
        // Removing the listeners first stops a second click from changing the choice during the
        // close animation.
        RemoveButtonEvent();
        base.Close();
    }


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
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.END);
            // The current scene is closed before the new one opens, so OpenScene records the
            // closed scene as the previous one.
            MonoSingleTon<UIManager>.Instance.CloseScene(MonoSingleTon<UIManager>.Instance.GetCurrentScene);
            MonoSingleTon<UIManager>.Instance.OpenScene<UISceneDailyMission>();
        }
        else
        {
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);
        }
        base.OnCompleteCloseAniamtion();
    }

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
        m_textTitle.text = Singleton<TranslateManager>.Instance.GetTranslateText("(7)Daily Mission4");
        m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(7)Daily Mission5");
    }
}
