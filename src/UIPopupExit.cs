/*
 * Asks the player whether to quit the app. While enabled, the popup hides the banner and shows the
 * BicBanner, reversing both on disable. Yes quits, No closes the popup, and the third button opens
 * a link from BaseData. The listeners are attached after the open animation and removed when
 * closing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPopupExit : PopupBaseAnimation {

    public Button m_btnNo;
    public Button m_btnYes;

    public Button m_btnMoreGame;

    public override void AndroidBackKey()
    {
        // Ignores the back key unless the state is OPEN_COMPLETE, so the key does nothing during
        // the open or close animation.
        if (this.popupState != POPUP_ANIMATION_STATE.OPEN_COMPLETE)
            return;
        Close();
        base.AndroidBackKey();
    }

    protected override void OnEnable()
    {
        AdManager.Instance.HideBanner();
        AdManager.Instance.ShowBicBanner();
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        AdManager.Instance.HideBicBanner();
        AdManager.Instance.ShowBanner();
        base.OnDisable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        AddButtonEvent();
        base.OnCompleteOpenAniamtion();
    }

    public override void Close()
    {
        RemoveButtonEvent();
        base.Close();
    }
    void AddButtonEvent()
    {
        m_btnMoreGame.onClick.AddListener(OnClickMoreGame);
        m_btnNo.onClick.AddListener(OnClickNo);
        m_btnYes.onClick.AddListener(OnClickYes);
    }

    void RemoveButtonEvent()
    {
        m_btnMoreGame.onClick.RemoveListener(OnClickMoreGame);
        m_btnNo.onClick.RemoveListener(OnClickNo);
        m_btnYes.onClick.RemoveListener(OnClickYes);
    }

    void OnClickNo()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);
        Close();
    }

    void OnClickYes()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Application.Quit();
    }

    void OnClickMoreGame()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Application.OpenURL(BaseData.androidCompany_url);
    }
}
