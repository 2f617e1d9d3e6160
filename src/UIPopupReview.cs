/*
 * Asks the player to review the game. OK opens the store page from BaseData.androidStore_url and
 * closes, and Later just closes. Both paths end in OnCompleteCloseAniamtion, which replaces the
 * current scene with the theme list. Button listeners are attached after the open animation and
 * removed in Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupReview : PopupBaseAnimation
{
    #region LCS
    public Text m_textExplain;

    public Button m_btnOK;

    public Button m_btnLater;
    #endregion

    #region MSGPCS
    #endregion

    #region MSGMCS
    protected override void OnEnable()
    {
        SetData();

        base.OnEnable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        AddButtonEvent();

        base.OnCompleteOpenAniamtion();
    }

    protected override void OnCompleteCloseAniamtion()
    {
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>();

        base.OnCompleteCloseAniamtion();
    }

    public override void Close()
    {
        RemoveButtonEvent();

        base.Close();
    }
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        m_btnOK.onClick.AddListener(OnClickOK);
        m_btnLater.onClick.AddListener(OnClickLater);
    }

    void RemoveButtonEvent()
    {
        m_btnOK.onClick.RemoveListener(OnClickOK);
        m_btnLater.onClick.RemoveListener(OnClickLater);
    }

    void OnClickLater()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);

        Close();
    }

    void OnClickOK()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        // The URL is opened first. The popup then closes and leads to the theme list, just as with
        // Later.
        Application.OpenURL(BaseData.androidStore_url);

        Close();
    }

    void SetData()
    {
        m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(6)UI(Review)");
    }
    #endregion


}
