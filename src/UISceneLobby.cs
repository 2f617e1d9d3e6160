/*
 * Drives the lobby scene. On enable it asks GameDataManager to refresh for a new day, then checks
 * whether a daily gift is due. If one is due, it claims the reward and waits 0.5 s before wiring
 * the buttons and top panel and opening the gift popup. During that wait the back key is ignored.
 * Otherwise the buttons are wired at once. The theme progress label is refreshed either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneLobby : SceneBase {
    public Button m_btnStart;
    public Button m_btnAchievement;
    public Button m_btnOption;
    public Text m_textProgress;
    /// <summary>
    /// Stays true from OnEnable until ShowDailygift runs, and AndroidBackKey returns early while it
    /// is set.
    /// </summary>
    public bool m_waitOpenDailyGiftPopup;
    public override void AndroidBackKey() {
        if(m_waitOpenDailyGiftPopup) {
            return;
        }
        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupExit>();
        base.AndroidBackKey();
    }
    private void OnEnable() {
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);
        // Runs before isEnableReward is read, so whatever the new-day refresh changes is in place
        // for the gift check.
        Singleton<GameDataManager>.Instance.common.CheckRefreshDataByNewDay();
        if (Singleton<GameDataManager>.Instance.dailyGift.m_dailyGiftData.saveData.isEnableReward) {
            m_waitOpenDailyGiftPopup = true;
            Singleton<GameDataManager>.Instance.dailyGift.GetReward();
            // Invoke looks the method up by its name string, so renaming ShowDailygift breaks this
            // call without a compile error. Buttons are not wired until then, so taps during the
            // delay do nothing.
            Invoke("ShowDailygift", 0.5f);
        } else {
            m_waitOpenDailyGiftPopup = false;
            AddButtonEvent();
            SetTopPanel();
        }
        SetThemeProgress();
    }

    private void OnDisable() {
        RemoveButtonEvent();
    }

    private void ShowDailygift() {
        AddButtonEvent();
        SetTopPanel();
        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupDailyGift>();
        m_waitOpenDailyGiftPopup = false;
    }

    private void SetTopPanel() {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN);
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN);
    }

    private void AddButtonEvent() {
        m_btnStart.onClick.AddListener(OnClickStart);
        m_btnAchievement.onClick.AddListener(OnClickAchievement);
        m_btnOption.onClick.AddListener(OnClickOption);
    }

    private void RemoveButtonEvent() {
        m_btnStart.onClick.RemoveListener(OnClickStart);
        m_btnAchievement.onClick.RemoveListener(OnClickAchievement);
        m_btnOption.onClick.RemoveListener(OnClickOption);
    }

    private void OnClickStart() {
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>();
    }

    private void OnClickAchievement() {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        GPGSManager.Instance.ShowAchievement();
    }

    private void OnClickOption() {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneOption>();
    }

    /// <summary>
    /// Shows cleared themes over all themes, for example "3/10".
    /// </summary>
    private void SetThemeProgress() {
        m_textProgress.text = string.Format("{0}/{1}", Singleton<GameDataManager>.Instance.theme.GetClearThemeCount().ToString(), Singleton<GameDataManager>.Instance.theme.listThemeData.Count.ToString());
    }
}
