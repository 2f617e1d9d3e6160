/*
 * A result scene shown after a theme is cleared. On enable it resets the title scale, stops its
 * animator, wires the coin button, hands ChangeState to the coin and theme-list subpanels, and
 * hides every subpanel with NONE. StartResult waits one frame, then shows the coin panel with the
 * top panel's coin button if the game ended as a first theme clear; otherwise it shows the
 * already-clear panel. Choosing NEXT closes the scene and opens either a hidden-stage game, when
 * an event level is available, or the theme list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UISceneResultThemeClear : SceneBase
{
    public enum THEME_CLEAR_STATE
    {
        NONE,
        COIN,
        ALREADY_CLEAR,
        THEME_LIST,
        NEXT,
    }
    public Transform m_transRootTitle;
    public Animator m_animTitle;

    public Button m_btnCoin;

    public UIThemeClearCoin m_themeClearCoin;
    public UIThemeAlreadyClear m_themeAlreadyClear;
    public UIThemeClearThemeList m_themeClearThemeList;

    public override void AndroidBackKey()
    {
        base.AndroidBackKey();
    }

    private void OnEnable()
    {
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.LEVELCLEAR);

        m_transRootTitle.localScale = Vector3.one;
        m_animTitle.enabled = false;

        AddButtonEvent();
        SetEvent();
        SetTopPanel(false);
        ChangeState(THEME_CLEAR_STATE.NONE);
    }

    private void OnDisable()
    {
        RemoveButtonEvent();
    }

    private void SetTopPanel(bool isShowCoin)
    {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(isShowCoin ? UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN : UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK);
        // Whichever button is shown, SetEnableButton is passed NONE.
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);
    }

    public void StartResult()
    {
        StartCoroutine(StartResultEffect());
    }

    IEnumerator StartResultEffect()
    {
        yield return null;

        if (END_GAME_TYPE.THEME_CLREAR_FIRST == GameDataManager.Instance.ingame.m_gameEndType)
        {
            SetTopPanel(true);
            ChangeState(THEME_CLEAR_STATE.COIN);
        }
        else
        {
            SetTopPanel(false);
            ChangeState(THEME_CLEAR_STATE.ALREADY_CLEAR);
        }
    }

    private void AddButtonEvent()
    {
        m_btnCoin.onClick.AddListener(OnClickCoin);
    }

    private void RemoveButtonEvent()
    {
        m_btnCoin.onClick.RemoveListener(OnClickCoin);
    }

    private void OnClickCoin()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
    }

    private void SetEvent()
    {
        m_themeClearCoin.SetAction(ChangeState);
        m_themeClearThemeList.SetAction(ChangeState);
    }

    /// <summary>
    /// Each subpanel is active only for its own state, so NONE and NEXT hide all three.
    /// </summary>
    private void ChangeState(THEME_CLEAR_STATE state)
    {
        m_themeClearCoin.gameObject.SetActive(THEME_CLEAR_STATE.COIN == state);
        m_themeClearThemeList.gameObject.SetActive(THEME_CLEAR_STATE.THEME_LIST == state);
        m_themeAlreadyClear.gameObject.SetActive(THEME_CLEAR_STATE.ALREADY_CLEAR == state);

        if(THEME_CLEAR_STATE.NEXT == state)
        {
            // In both branches, this scene is closed before the next scene opens.
            MonoSingleTon<UIManager>.Instance.CloseScene(this);

            // 이벤트 레벨 확인
            if(GameDataManager.Instance.ingame.IsEnableEventLevel())
            {
                // The event level and the HIDDEN_STAGE game type are set before the in-game scene
                // opens and NewGame starts.
                GameDataManager.Instance.ingame.SetEventLevel();
                GameDataManager.Instance.ingame.SetGameType(GAME_TYPE.HIDDEN_STAGE);

                MonoSingleTon<UIManager>.Instance.OpenScene<UISceneInGame>();
                MonoSingleTon<GameManager>.Instance.NewGame();
            }
            else
            {
                MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>(); // 테마씬으로..
            }
        }
    }

    /// <summary>
    /// Enables the animator, then turns its object off and on, which restarts the animator from its
    /// default state.
    /// </summary>
    private void EndOpenAnmation()
    {
        m_animTitle.enabled = true;

        m_animTitle.gameObject.SetActive(false);
        m_animTitle.gameObject.SetActive(true);
    }
}
