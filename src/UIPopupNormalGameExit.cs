/*
 * Pause popup for a normal game, offering Exit or Continue. Each choice, and the back key, stores
 * a SELECT_TYPE and calls Close, and the effect runs in OnCompleteCloseAniamtion once the close
 * animation is done. Exit ends the game, swaps the current scene for the theme list and shows an
 * interstitial ad. Continue returns the game to PLAY.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupNormalGameExit : PopupBaseAnimation
{
    #region LCS
    [SerializeField]
    public Text m_textTitle;

    [SerializeField]
    public Button m_btnExit;

    [SerializeField]
    public Button m_btnContinue;

    enum SELECT_TYPE
    {
        EXIT,
        CONTINUE,
    }

    /// <summary>
    /// Set on every path in this class that calls Close, and read only after the close animation
    /// ends.
    /// </summary>
    SELECT_TYPE m_selectType;
    #endregion

    #region MSGPCS
    public override void AndroidBackKey()
    {
        // Back key counts as continue, unless a choice is already closing the popup.
        if (popupState == POPUP_ANIMATION_STATE.CLOSE_PLAYING_ANIMATION)
            return;
        m_selectType = SELECT_TYPE.CONTINUE;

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
        if (m_selectType == SELECT_TYPE.EXIT)
        {
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.END);

            MonoSingleTon<UIManager>.Instance.CloseScene(MonoSingleTon<UIManager>.Instance.GetCurrentScene);
            MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>();

            // The ad is requested after the scene change, with no completion callback given.
            AdManager.Instance.ShowInterstitial(null);
        }
        else
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);

        base.OnCompleteCloseAniamtion();
    }
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        // Attached only after the open animation ends, so taps during it do nothing.
        m_btnExit.onClick.AddListener(OnClickExit);
        m_btnContinue.onClick.AddListener(OnClickContinue);
    }

    void RemoveButtonEvent()
    {
        m_btnExit.onClick.RemoveListener(OnClickExit);
        m_btnContinue.onClick.RemoveListener(OnClickContinue);
    }

    void OnClickExit()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);

        m_selectType = SELECT_TYPE.EXIT;

        Close();
    }

    void OnClickContinue()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        m_selectType = SELECT_TYPE.CONTINUE;

        Close();
    }
    
    void SetText()
    {
        // The title is a fixed English string rather than a TranslateManager lookup.
        m_textTitle.text = "PAUSE";
    }
    #endregion
}
