/*
 * Top bar with back, option and coin buttons, shared through MonoSingleTon. Scenes call
 * SetActiveButton and SetEnableButton with a bit mask to show and enable buttons, and SetBackEvent
 * to set what back does. Option and coin always close the current scene and open the option or
 * shop scene. Button listeners are added on enable and removed on disable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UITopPanel : MonoSingleTon<UITopPanel>
{
    /// <summary>
    /// Values are powers of two, so they combine with |: BACK | COIN is 5.
    /// </summary>
    public enum TOP_PANEL_BUTTON_TYPE
    {
        NONE = 0,
        BACK = 1,
        OPTION = 2,
        COIN = 4,
    }

    public Button m_btnBack;
    public Button m_btnOption;
    public Button m_btnCoin;
    /// <summary>
    /// Set by the current scene; it stays until another call replaces it.
    /// </summary>
    private UnityAction m_actionBack;

    private void OnEnable()
    {
        this.AddButtonEvent();
    }

    private void OnDisable()
    {
        this.RemoveButtonEvent();
    }

    private void AddButtonEvent()
    {
        this.m_btnBack.onClick.AddListener(this.OnClickBack);
        this.m_btnOption.onClick.AddListener(this.OnClickOption);
        this.m_btnCoin.onClick.AddListener(this.OnClickCoin);
    }

    private void RemoveButtonEvent()
    {
        this.m_btnBack.onClick.RemoveListener(this.OnClickBack);
        this.m_btnOption.onClick.RemoveListener(this.OnClickOption);
        this.m_btnCoin.onClick.RemoveListener(this.OnClickCoin);
    }

    private void OnClickBack()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);

        // Until a scene sets a handler, back only plays the sound.
        if (this.m_actionBack != null)
            this.m_actionBack();
    }

    private void OnClickOption()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneOption>();
    }

    private void OnClickCoin()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneShop>();
    }

    public void SetBackEvent(UnityAction actionBack)
    {
        this.m_actionBack = actionBack;
    }

    public void SetActiveButton(TOP_PANEL_BUTTON_TYPE buttonType)
    {
        // A button is shown only if its bit is set. Mask 5 shows back and coin and hides option.
        this.m_btnBack.gameObject.SetActive((buttonType & TOP_PANEL_BUTTON_TYPE.BACK) == 0 ? false : true);
        this.m_btnOption.gameObject.SetActive((buttonType & TOP_PANEL_BUTTON_TYPE.OPTION) == 0 ? false : true);
        this.m_btnCoin.gameObject.SetActive((buttonType & TOP_PANEL_BUTTON_TYPE.COIN) == 0 ? false : true);
    }

    public void SetEnableButton(TOP_PANEL_BUTTON_TYPE buttonType)
    {
        // Uses the same mask test, but toggles the Button component's enabled flag instead of
        // visibility.
        this.m_btnBack.enabled = (buttonType & TOP_PANEL_BUTTON_TYPE.BACK) == 0 ? false : true;
        this.m_btnOption.enabled = (buttonType & TOP_PANEL_BUTTON_TYPE.OPTION) == 0 ? false : true;
        this.m_btnCoin.enabled = (buttonType & TOP_PANEL_BUTTON_TYPE.COIN) == 0 ? false : true;
    }
}
