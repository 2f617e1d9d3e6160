/*
 * Introduces a hidden stage. On enable it plays the level-clear sound and fills two translated
 * texts, and its Continue button closes it. When the close animation ends, it tells the hidden
 * stage game manager to start its play effect. The Continue listener is attached only after the
 * open animation ends and is removed in Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupHiddenStageInfo : PopupBaseAnimation
{
    #region LCS
    public Text m_textExplain1;

    public Text m_textExplain2;

    public Button m_btnContinue;
    #endregion

    #region MSGPCS
    public override void AndroidBackKey()
    {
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
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.LEVELCLEAR);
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
        ((HiddenStageGameManager)MonoSingleTon<GameManager>.Instance.m_gameManager).StartPlayEffect();

        base.OnCompleteCloseAniamtion();
    }

    void AddButtonEvent()
    {
        m_btnContinue.onClick.AddListener(OnClickContinue);
    }

    void RemoveButtonEvent()
    {
        m_btnContinue.onClick.RemoveListener(OnClickContinue);
    }
    #endregion

    #region MSGCS
    void OnClickContinue()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        Close();
    }

    void SetText()
    {
        m_textExplain1.text = Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage1");
        // Four translated lines are joined with newlines into one text block.
        m_textExplain2.text = string.Format("{0}\n{1}\n{2}\n{3}",
                                                Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage2"),
                                                Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage3"),
                                                Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage4"),
                                                Singleton<TranslateManager>.Instance.GetTranslateText("(8)Hidden Stage5"));
    }
    #endregion
}
