/*
 * Drives the in-game HUD for the NORMAL, DAILY_MISSION and HIDDEN_STAGE game types. OnEnable
 * subscribes to GameDataManager events, then calls each refresher once so the screen matches state
 * that changed while it was hidden. OnDisable removes the same delegates and button listeners.
 * Every navigation button checks that the game state is PLAY, and most also check that no
 * exclamation or star-coin effect is playing. Before leaving the scene or opening an exit popup, a
 * handler sets the state to PAUSE. The hidden-stage item widgets are built once, then rebound by
 * index whenever the game type changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UISceneInGame : SceneBase {
    public Button m_btnCoin;
    public Button m_btnHiddenStageCoin;
    public Button m_btnDaily;
    public Button m_btnCollect;
    public Button m_btnShuffle;
    public Button m_btnHint;
    public Button m_btnExit;
    public Button m_btnOption;
    public Button m_btnGiveup;
    public GameObject m_objLevel;
    public Transform m_transLevelImg;
    public Text m_textLevel;
    public GameObject m_objEventTop;
    public GameObject m_objEventCoinItem;
    public Animator m_animHintAnimation;
    public Transform m_transRootHint;
    public GameObject m_objDailyMissionExclamationMark;
    public GameObject m_objWordCollectReward;

    /// <summary>
    /// Matches m_arrayHiddenStageItem index for index. SetHiddenUIData reads both with the same i,
    /// so the array must not grow after Awake has built this list.
    /// </summary>
    List<UIEventCoinItem> m_listEventCoinItem = new List<UIEventCoinItem>();

    /// <summary>
    /// Uses the same guard as OnClickBack. Close acts only in the NORMAL and DAILY_MISSION types.
    /// In a hidden stage it opens nothing, yet base.AndroidBackKey still runs.
    /// </summary>
    public override void AndroidBackKey() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY || 
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
           Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect ||
            Singleton<GameDataManager>.Instance.tutorial.m_isTutorial) {
            return;
        }
        Close();
        base.AndroidBackKey();
    }

    private void Awake() {
        // Items are built in Awake, before the first OnEnable calls SetData, so SetHiddenUIData
        // finds them even when the screen first opens in a hidden stage.
        CreateAndSetHiddenStageItem();
    }

    private void OnEnable() {
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.IN_GAME);
        // These subscriptions are added again on every enable. OnDisable must remove each one, or
        // the next enable would register a duplicate handler.
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameType.AddListener(SetData);
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeSelectLevel.AddListener(SetLevel);
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeHintAnimationState.AddListener(SetHintAnimation);
        Singleton<GameDataManager>.Instance.dailyMission.m_eventIsEnableDailyMission.AddListener(SetDailyMissionEnableMark);
        Singleton<GameDataManager>.Instance.collect.m_eventAnyReward.AddListener(SetWordCollectReward);
        // Each refresher runs once here, because the events above fire only on later changes.
        SetWordCollectReward();
        SetDailyMissionEnableMark();
        SetHintAnimation();
        SetData();
        SetLevel();
        AddButtonEvent();
    }

    private void OnDisable() {
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameType.RemoveListener(SetData);
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeSelectLevel.RemoveListener(SetLevel);
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeHintAnimationState.RemoveListener(SetHintAnimation);
        Singleton<GameDataManager>.Instance.dailyMission.m_eventIsEnableDailyMission.RemoveListener(SetDailyMissionEnableMark);
        Singleton<GameDataManager>.Instance.collect.m_eventAnyReward.RemoveListener(SetWordCollectReward);
        RemoveButtonEvent();
    }

    /// <summary>
    /// In a hidden stage the top panel shows no button, and leaving goes through the Give up button
    /// instead. In the other types it shows a back button. SetBackEvent is registered in both
    /// cases.
    /// </summary>
    private void SetTopPanel() {
        UITopPanel.TOP_PANEL_BUTTON_TYPE type;
        if(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.HIDDEN_STAGE) {
            type = UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE;
        } else {
            type = UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK;
        }
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(type);
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(type);
        MonoSingleTon<UITopPanel>.Instance.SetBackEvent(OnClickBack);
    }

    /// <summary>
    /// Places the items right to left, with index 2 at the centre: x = -140 * (i - 2). For five
    /// items that gives 280, 140, 0, -140 and -280. SetParent keeps the world transform, so
    /// rotation and scale are reset to local identity afterwards. The name aside, no data is bound
    /// here; SetHiddenUIData does that.
    /// </summary>
    private void CreateAndSetHiddenStageItem() {
        for(int i = 0; i < Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i++) {
            UIEventCoinItem item = GameObject.Instantiate(m_objEventCoinItem).GetComponent<UIEventCoinItem>();
            item.transform.SetParent(m_objEventTop.transform);
            item.transform.localPosition = new Vector3(-140.0f * (i - 2), 0.0f, 0.0f);
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;
            m_listEventCoinItem.Add(item);
        }
    }

    /// <summary>
    /// NORMAL pauses the game and opens the exit popup. DAILY_MISSION pauses it and opens the
    /// caution popup. Any other type falls through with no effect.
    /// </summary>
    private void Close() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.NORMAL) {
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
            MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupNormalGameExit>();
        } else if(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.DAILY_MISSION) {
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
            MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupDailyMissionExitCaution>();
        }
    }

    /// <summary>
    /// The normal and hidden-stage coin buttons share OnClickCoin. These listeners are added on
    /// every enable and removed in OnDisable, so they never stack.
    /// </summary>
    private void AddButtonEvent() {
        m_btnHiddenStageCoin.onClick.AddListener(OnClickCoin);
        m_btnCoin.onClick.AddListener(OnClickCoin);
        m_btnDaily.onClick.AddListener(OnClickDailyMission);
        m_btnCollect.onClick.AddListener(OnClickCollect);
        m_btnShuffle.onClick.AddListener(OnClilckShuffle);
        m_btnHint.onClick.AddListener(OnClickHint);
        m_btnExit.onClick.AddListener(OnClickExitDailyMission);
        m_btnOption.onClick.AddListener(OnClickOption);
        m_btnGiveup.onClick.AddListener(OnClickGiveup);
    }

    private void RemoveButtonEvent() {
        m_btnHiddenStageCoin.onClick.RemoveListener(OnClickCoin);
        m_btnCoin.onClick.RemoveListener(OnClickCoin);
        m_btnDaily.onClick.RemoveListener(OnClickDailyMission);
        m_btnCollect.onClick.RemoveListener(OnClickCollect);
        m_btnShuffle.onClick.RemoveListener(OnClilckShuffle);
        m_btnHint.onClick.RemoveListener(OnClickHint);
        m_btnExit.onClick.RemoveListener(OnClickExitDailyMission);
        m_btnOption.onClick.RemoveListener(OnClickOption);
        m_btnGiveup.onClick.RemoveListener(OnClickGiveup);
    }

    /// <summary>
    /// The top-panel back button and the Android back key share this guard. Unlike the other
    /// buttons, it also blocks input while a tutorial is running.
    /// </summary>
    private void OnClickBack() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect ||
            Singleton<GameDataManager>.Instance.tutorial.m_isTutorial) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Close();
    }

    /// <summary>
    /// The game is paused before the scene closes, so play stays frozen while the shop is open. The
    /// tutorial flag is not checked here.
    /// </summary>
    private void OnClickCoin() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneShop>();
    }

    /// <summary>
    /// Uses the same guard and pause as OnClickCoin. It closes this scene by reference and opens
    /// the daily mission scene.
    /// </summary>
    private void OnClickDailyMission() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneDailyMission>();
    }

    /// <summary>
    /// Uses the same guard and pause as OnClickDailyMission, but opens the word-collection scene.
    /// </summary>
    private void OnClickCollect() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneFindWord>();
    }

    /// <summary>
    /// Needs only the PLAY state. It neither pauses the game nor waits for effects to end.
    /// </summary>
    private void OnClilckShuffle() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY) {
            return;
        }
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.SHUFFLE);
        MonoSingleTon<GameManager>.Instance.ShuffleLetter();
    }

    /// <summary>
    /// The hint sound plays before the coin check, so it is heard even when the shop opens or the
    /// effect guard returns. For example, 19 coins leads to the shop, while 20 calls ShowHint. The
    /// effect check guards only the shop path.
    /// </summary>
    private void OnClickHint() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY) {
            return;
        }
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.HINT);
        // With fewer than 20 coins the hint opens the shop rather than showing a hint, with the
        // same guard and pause as OnClickCoin.
        if (Singleton<GameDataManager>.Instance.common.m_coin < 20) {
            if(Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
                Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect) {
                return;
            }
            Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
            MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
            MonoSingleTon<UIManager>.Instance.OpenScene<UISceneShop>();
        } else {
            MonoSingleTon<GameManager>.Instance.ShowHint();
        }
    }

    private void OnClickOption() {
        if(Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingExclamationEffect ||
            Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneOption>();
    }

    /// <summary>
    /// Needs only the PLAY state. It pauses the game and opens the caution popup, and the HUD stays
    /// open beneath it.
    /// </summary>
    private void OnClickExitDailyMission() {
        if (Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupDailyMissionExitCaution>();
    }

    /// <summary>
    /// Mirrors OnClickExitDailyMission for hidden stages, opening the hidden-stage caution popup
    /// instead.
    /// </summary>
    private void OnClickGiveup() {
        if (Singleton<GameDataManager>.Instance.ingame.m_gameState != GAME_STATE.PLAY) {
            return;
        }
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PAUSE);
        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupHiddenStageExitCaution>();
    }

    /// <summary>
    /// Runs on enable and on every game-type change. SetActiveObj comes first so that the
    /// hidden-item parent is active before the items are bound.
    /// </summary>
    private void SetData() {
        SetActiveObj();
        SetTopPanel();
        SetHiddenUIData();
    }

    /// <summary>
    /// NORMAL shows the coin, option, collect, daily buttons and the level label. DAILY_MISSION
    /// shows the coin, option and exit buttons. HIDDEN_STAGE shows give up, the hidden-stage coin
    /// button and the event item bar. Shuffle and hint are never changed here.
    /// </summary>
    private void SetActiveObj() {
        m_btnCoin.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType != GAME_TYPE.HIDDEN_STAGE);
        m_btnOption.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType != GAME_TYPE.HIDDEN_STAGE);
        m_btnCollect.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.NORMAL);
        m_btnExit.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.DAILY_MISSION);
        m_btnGiveup.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.HIDDEN_STAGE);
        m_btnHiddenStageCoin.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.HIDDEN_STAGE);
        m_objEventTop.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.HIDDEN_STAGE);
        m_objLevel.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.NORMAL);
        m_btnDaily.gameObject.SetActive(Singleton<GameDataManager>.Instance.ingame.m_gameType == GAME_TYPE.NORMAL);
    }

    /// <summary>
    /// Displays the selected level index over the theme's level count, for example "3/20". The
    /// level image is placed left of the origin by half the text's preferred width plus 5: a width
    /// of 60 gives x = -35.
    /// </summary>
    private void SetLevel() {
        m_textLevel.text = string.Format("{0}/{1}", Singleton<GameDataManager>.Instance.ingame.selectLevelIndex, Singleton<GameDataManager>.Instance.ingame.GetCurrentThemeData().listLevel.Count);
        m_transLevelImg.transform.localPosition = new Vector3(-(m_textLevel.preferredWidth / 2.0f + 5.0f), 0.0f, 0.0f);
    }

    /// <summary>
    /// Disabling an Animator leaves transforms where it last posed them. The hint root's scale is
    /// therefore reset to one here, so a stopped animation does not leave it mid-scale.
    /// </summary>
    private void SetHintAnimation() {
        m_animHintAnimation.enabled = Singleton<GameDataManager>.Instance.ingame.m_isPlayHintAnimation;
        m_transRootHint.localScale = Vector3.one;
    }

    /// <summary>
    /// Binds list item i to array entry i. The items sit under m_objEventTop, so they only show in
    /// a hidden stage.
    /// </summary>
    private void SetHiddenUIData() {
        if (Singleton<GameDataManager>.Instance.ingame.m_gameType != GAME_TYPE.HIDDEN_STAGE) {
            return;
        }

        for(int i = 0; i < Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i++) {
            m_listEventCoinItem[i].SetData(Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i]);
        }
    }

    /// <summary>
    /// Both badges simply mirror a GameDataManager flag, and their events re-run them when that
    /// flag changes.
    /// </summary>
    private void SetDailyMissionEnableMark() {
        m_objDailyMissionExclamationMark.SetActive(Singleton<GameDataManager>.Instance.dailyMission.m_isEnableDailyMission);
    }

    private void SetWordCollectReward() {
        m_objWordCollectReward.SetActive(Singleton<GameDataManager>.Instance.collect.m_isReward);
    }
}
