/*
 * Shows the progress and outcome of a cloud save or load, driven by the shared m_gpgsSaveState in
 * GameDataManager.common. While enabled, SetUI listens on m_eventChangeGPGSSaveState and is also
 * run once on enable, so the popup matches the current state at once. Buttons get their listeners
 * only after the open animation ends and lose them in Close. In FIND_SAVEFILE the player chooses
 * Yes or No, and Yes starts loading while leaving the popup open for the next state. The finished
 * states offer only OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupGPGSSave : PopupBaseAnimation
{
    #region LCS
    public Text m_textExplain;

    public Button m_btnNo;
    public Button m_btnYes;

    public Button m_btnOK;
    #endregion

    #region MSGPCS
    public override void AndroidBackKey()
    {
        // The back key is ignored until the open animation has finished. After that it closes the
        // popup in any state, including SAVING and LOADING.
        if (popupState != POPUP_ANIMATION_STATE.OPEN_COMPLETE)
            return;

        Close();

        base.AndroidBackKey();
    }
    #endregion

    #region MSGMCS
    protected override void OnEnable()
    {
        // The listener is removed again in OnDisable, so a disabled popup does not redraw.
        Singleton<GameDataManager>.Instance.common.m_eventChangeGPGSSaveState.AddListener(SetUI);
        SetUI();

        base.OnEnable();
    }

    protected override void OnDisable()
    {
        Singleton<GameDataManager>.Instance.common.m_eventChangeGPGSSaveState.RemoveListener(SetUI);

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
        m_btnOK.onClick.AddListener( OnClickOK);
        m_btnNo.onClick.AddListener( OnClickNo);
        m_btnYes.onClick.AddListener( OnClickYes);
    }

    void RemoveButtonEvent()
    {
        m_btnOK.onClick.RemoveListener( OnClickOK);
        m_btnNo.onClick.RemoveListener( OnClickNo);
        m_btnYes.onClick.RemoveListener( OnClickYes);
    }

    void OnClickNo()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);

        Close();
    }

    void OnClickYes()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        // Yes only acts while a found save file is pending. The state is set to LOADING before
        // LoadGame is called, and the popup is not closed here.
        if (Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.FIND_SAVEFILE)
        {
            Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.LOADING);

            GPGSManager.Instance.LoadGame();
        }
    }

    void OnClickOK()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        Close();
    }

    void SetUI()
    {
        // Yes and No appear only for a found save file, and OK only for the five finished states.
        // In SAVING and LOADING no button is shown, so only the back key can close the popup.
        m_btnNo.gameObject.SetActive(Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.FIND_SAVEFILE);
        m_btnYes.gameObject.SetActive(Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.FIND_SAVEFILE);
        m_btnOK.gameObject.SetActive(Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.SAVE_SUCCESS || 
                                     Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.LOAD_SUCCESS || 
                                     Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.NOT_FIND_SAVEFIE || 
                                     Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.SAVE_FAIL ||
                                     Singleton<GameDataManager>.Instance.common.m_gpgsSaveState == GPGS_SAVE_STATE.LOAD_FAIL);

        switch (Singleton<GameDataManager>.Instance.common.m_gpgsSaveState)
        {
            case GPGS_SAVE_STATE.SAVING:
                m_textExplain.text = "Saving...";
                break;

            case GPGS_SAVE_STATE.SAVE_SUCCESS:
                m_textExplain.text = "Successfully saved!";
                break;

            case GPGS_SAVE_STATE.SAVE_FAIL:
                m_textExplain.text = "Failed to save!";
                break;

            case GPGS_SAVE_STATE.FIND_SAVEFILE:
                m_textExplain.text = "Found last saved game data.\nDo you want to load the data?";
                break;

            case GPGS_SAVE_STATE.NOT_FIND_SAVEFIE:
                m_textExplain.text = "No data stored";
                break;

            case GPGS_SAVE_STATE.LOADING:
                m_textExplain.text = "Loading...";
                break;

            case GPGS_SAVE_STATE.LOAD_SUCCESS:
                m_textExplain.text = "Load data successful";
                break;

            case GPGS_SAVE_STATE.LOAD_FAIL:
                m_textExplain.text = "Failed to load!";
                break;


            // Any other state leaves the previous explanation text in place.
            default:
                break;
        }
    }
    #endregion
}
