/*
 * A result panel that shows the theme-clear coin reward. When ShowCoinEffect is called, it plays
 * the coin effect and then reports the THEME_LIST state to the action set by SetAction. A static
 * coin image stands in for the effect until the effect runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Game Result Coin
/// </summary>
public class UIThemeClearCoin : MonoBehaviour
{
    /// <summary>
    /// The amount shown in the reward text and passed to the coin effect.
    /// </summary>
    const int THEME_REWARD_COIN = 50;

    #region 보유 컴포넌트

    public Text   m_textReward;
    public Image  m_imgCoin;

	public UIDailyGiftCoinEffect m_coinEffect;
    #endregion

    #region 보유 컴포넌트

    UnityAction<UISceneResultThemeClear.THEME_CLEAR_STATE> m_actionComplete;

    #endregion
    #region 초기화 및 해제
    public void SetAction(UnityAction<UISceneResultThemeClear.THEME_CLEAR_STATE> actionComplete)
    {
        m_actionComplete = actionComplete;
    }

    #endregion
    #region Open/Close 처리

    void OnEnable()
    {
        // Coin Effect가 실행될때까지는 Coin Image Show
        m_imgCoin.gameObject.SetActive(true);
        SetText();
    }

    void OnDisable()
    {
        // Coin Effect Hide
        m_coinEffect.gameObject.SetActive(false);

    }

    /// <summary>
    /// 데이터 셋팅
    /// </summary>
    void SetText()
    {
        // The translated format string receives the reward amount as its first argument.
        m_textReward.text = string.Format(Singleton<TranslateManager>.Instance.GetTranslateText("(5)Result(Theme1)"), THEME_REWARD_COIN);
    }
    #endregion

    #region Coin Effect Display

    /// <summary>
    /// Result Coin Effect
    /// </summary>
    public void ShowCoinEffect()
    {
        // TopPanel
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);
        // Top-panel buttons are turned off while the coins are moving.
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);

        // Object
        m_imgCoin.gameObject.SetActive(false);
        m_coinEffect.gameObject.SetActive(true);
        // CompleteShow runs when the effect finishes and moves the result flow on to the theme
        // list.
        m_coinEffect.MoveCoin(THEME_REWARD_COIN, CompleteShow, true);
    }

    /// <summary>
    /// Coin Effect가 끝났을때
    /// </summary>
    void CompleteShow()
    {
        if (m_actionComplete != null)
        {
            m_actionComplete(UISceneResultThemeClear.THEME_CLEAR_STATE.THEME_LIST);
        }
    }

    #endregion
}
