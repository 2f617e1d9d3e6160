using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the editor's scene, prefab and animation assets hold, written once as code: the objects of the
/// scenes Init, Intro and Main, the inspector values the generic prefab wiring can't know, and the
/// animation clips whose events call methods that no code calls.
/// </summary>
public static class SceneContent
{
    [RuntimeInitializeOnLoadMethod]
    static void Register()
    {
        SceneManager.sceneLoaded += BuildScene;
        Host.prefabBuilt += AdjustPrefab;
        AddAnimationClips();
    }

    #region scenes
    static void BuildScene(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "Init":
                Host.Build(typeof(Init), "Init");
                break;

            case "Intro":
                // GameBoostManager is a root object, so its DontDestroyOnLoad keeps it after Intro.
                Intro intro = Host.Build(typeof(Intro), "Intro").GetComponent<Intro>();
                intro.m_imgLogo.sprite = Resources.Load<Sprite>("Sprite/Logo");
                intro.m_gameBoostManager = Host.Build(typeof(GameBoostManager), "GameBoostManager").GetComponent<GameBoostManager>();
                break;

            case "Main":
                Host.Build(typeof(Camera), "Main Camera");
                Host.Build(typeof(SpriteManager), "SpriteManager");
                Host.Build(typeof(Main), "Main");
                UIManager uiManager = Host.Build(typeof(UIManager), "UIManager").GetComponent<UIManager>();
                UITopPanel topPanel = Host.Build(typeof(UITopPanel), "UITopPanel").GetComponent<UITopPanel>();
                Host.Build(typeof(UICoin), "UICoin").transform.SetParent(topPanel.m_btnCoin.transform, false);
                Host.Build(typeof(UISceneLoading), "UISceneLoading").transform.SetParent(uiManager.m_transSceneRoot, false);
                break;
        }
    }
    #endregion

    #region prefabs
    static void AdjustPrefab(string path, GameObject root)
    {
        switch (path)
        {
            case "Scene/UISceneInGame":
                UISceneInGame inGame = root.GetComponent<UISceneInGame>();
                // A prefab asset of its own, outside the screen: only its copies are live.
                Drop(inGame.m_objEventCoinItem.transform);
                inGame.m_objEventCoinItem = Host.Build(typeof(UIEventCoinItem), "m_objEventCoinItem");
                // The level counter shows with its object, in normal play only.
                inGame.m_textLevel.transform.SetParent(inGame.m_objLevel.transform, false);
                inGame.m_transLevelImg.SetParent(inGame.m_objLevel.transform, false);
                AddGameManager(inGame);
                // The coin button holds a counter (hints cost coins, bonus stars pay them).
                Host.Build(typeof(UICoin), "UICoin").transform.SetParent(inGame.m_btnCoin.transform, false);
                break;

            case "Scene/UISceneThemeList":
                root.GetComponent<UISceneThemeList>().m_scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, 1100f);
                // A theme's parts hide with its root in title mode; the level list hides with its object.
                UIThemeListItem row = root.GetComponent<UISceneThemeList>().m_scrollItem;
                foreach (Component part in new Component[] { row.m_btnTheme, row.m_imgThemeIcon, row.m_objClear.transform, row.m_objPlay.transform, row.m_objLock.transform, row.m_imgThemeName, row.m_imgLetterCount })
                    part.transform.SetParent(row.m_transRootThemeItem, false);
                row.m_rectLevelListBack.SetParent(row.m_objLevelList.transform, false);
                row.m_rectLevelList.SetParent(row.m_objLevelList.transform, false);
                break;

            case "ScrollItem/UILevelListItem":
                // A level's number and marks show with its level face, the ad image with its ad face.
                UILevelListItem level = root.GetComponent<UILevelListItem>();
                foreach (Component part in new Component[] { level.m_transLevelImg, level.m_textLevel, level.m_objSolved.transform, level.m_objNoSolved.transform, level.m_objPlay.transform })
                    part.transform.SetParent(level.m_objLevel.transform, false);
                level.m_imgAD.transform.SetParent(level.m_objAD.transform, false);
                break;

            case "Scene/UISceneFindWord":
                UIFindWordCollection collection = root.GetComponent<UISceneFindWord>().m_wordCollection;
                collection.m_wordExtra.type = WORD_TYPE.EXTRA;
                collection.m_wordEvent.type = WORD_TYPE.EVENT;
                collection.m_wordAnswer.type = WORD_TYPE.ANSWER;
                // Each item's coin button shows with its reward face; the screen's coin button holds a counter.
                foreach (UIWordCollectionItem item in new[] { collection.m_wordExtra, collection.m_wordEvent, collection.m_wordAnswer })
                    item.m_btnGetCoin.transform.SetParent(item.m_objReward.transform, false);
                Host.Build(typeof(UICoin), "UICoin").transform.SetParent(root.GetComponent<UISceneFindWord>().m_btnCoin.transform, false);
                root.GetComponent<UISceneFindWord>().m_wordInfo.m_wordList.m_scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, 1100f);
                break;

            case "Scene/UISceneResultThemeClear":
                UISceneResultThemeClear themeClear = root.GetComponent<UISceneResultThemeClear>();
                root.AddComponent<Animator>();
                themeClear.m_themeClearCoin.gameObject.AddComponent<Animator>();
                themeClear.m_themeClearThemeList.gameObject.AddComponent<Animator>();
                // The won theme's icon and name fly with m_objThemeIcon to its slot.
                Nest(themeClear.m_themeClearThemeList.m_objThemeIcon, themeClear.m_themeClearThemeList.m_imgGetThemeIcon, themeClear.m_themeClearThemeList.m_imgGetThemeName);
                break;

            case "Scene/UISceneResultHiddenStage":
                root.AddComponent<Animator>();
                break;

            case "Scene/UISceneShop":
                // An item that no code reads; the shop builds its rows from Prefab/UIShopItem.
                root.GetComponent<UISceneShop>().m_shopItem.gameObject.SetActive(false);
                break;

            case "Prefab/WordLetterItem":
                // The letter shows with the answer face; each face plays its own animation.
                WordLetterItem tile = root.GetComponent<WordLetterItem>();
                tile.m_textLetter.transform.SetParent(tile.m_objAnswer.transform, false);
                tile.m_imgAnswerBack.transform.SetParent(tile.m_objAnswer.transform, false);
                tile.m_imgNotAnswerBack.transform.SetParent(tile.m_objNotAnswer.transform, false);
                WordLetterAnswer answer = tile.m_objAnswer.AddComponent<WordLetterAnswer>();
                answer.m_transBack = tile.m_imgAnswerBack.transform;
                answer.m_transLetter = tile.m_textLetter.transform;
                tile.m_objNotAnswer.AddComponent<WordLetterNotAnswer>().m_transRoot = tile.m_imgNotAnswerBack.transform;
                break;

            case "Prefab/ControllerLetterItem":
                ControllerLetterItem letter = root.GetComponent<ControllerLetterItem>();
                letter.m_textLetter.transform.SetParent(letter.m_objRoot.transform, false);
                break;

            case "Prefab/UIDailyMissionItem":
                // A mission's coins show with its reward face, until it is cleared.
                UIDailyMissionItem mission = root.GetComponent<UIDailyMissionItem>();
                mission.m_textCoin.transform.SetParent(mission.m_objReward.transform, false);
                break;

            // A tutorial's explanation text (and its OK button) show and hide with its panel.
            case "Tutorial/Tutorial001":
                Tutorial001 tutorial1 = root.GetComponent<Tutorial001>();
                Nest(tutorial1.m_objExplain, tutorial1.m_textExplain);
                break;

            case "Tutorial/Tutorial002":
                Tutorial002 tutorial2 = root.GetComponent<Tutorial002>();
                Nest(tutorial2.m_objExplain, tutorial2.m_textExplain, tutorial2.m_btnOK);
                break;

            case "Tutorial/Tutorial003":
                Tutorial003 tutorial3 = root.GetComponent<Tutorial003>();
                Nest(tutorial3.m_objExplain, tutorial3.m_textExplain, tutorial3.m_btnOK);
                break;

            case "Tutorial/Tutorial004":
                Tutorial004 tutorial4 = root.GetComponent<Tutorial004>();
                Nest(tutorial4.m_objExplain, tutorial4.m_textExplain, tutorial4.m_btnOK);
                break;

            case "Tutorial/Tutorial005":
                Tutorial005 tutorial5 = root.GetComponent<Tutorial005>();
                Nest(tutorial5.m_objExplain, tutorial5.m_textExplain, tutorial5.m_btnOK);
                break;
        }
    }

    static void Nest(GameObject parent, params Component[] children)
    {
        foreach (Component child in children)
        {
            child.transform.SetParent(parent.transform, false);
        }
    }

    /// <summary>
    /// The three mode managers share one board, one letter wheel, one monitor and one of each effect
    /// manager; the normal mode's are kept and the others' copies are dropped.
    /// </summary>
    static void AddGameManager(UISceneInGame inGame)
    {
        GameManager gameManager = Host.Build(typeof(GameManager), "GameManager").GetComponent<GameManager>();
        gameManager.transform.SetParent(inGame.transform, false);

        BaseGameManager shared = gameManager.m_normalManager;
        shared.m_effectManager.m_arrayTransButton = new Transform[] { inGame.m_btnShuffle.transform, inGame.m_btnHint.transform };
        gameManager.m_normalManager.m_wordCollectEffectManager.m_transTarget = inGame.m_btnCollect.transform;
        shared.m_monitorManager.m_imgAlreadyfound.sprite = Resources.Load<Sprite>("Sprite/AlreadyFound");
        HiddenPresentManager presents = gameManager.m_hiddenManager.m_hiddenPresentManager;
        presents.m_transRootPresent.SetParent(shared.m_mapManager.m_transMap, false);
        foreach (BaseGameManager mode in new BaseGameManager[] { gameManager.m_hiddenManager, gameManager.m_dailyMissionManager })
        {
            Drop(mode.m_mapManager);
            Drop(mode.m_controllerManager);
            Drop(mode.m_effectManager);
            Drop(mode.m_monitorManager);
            Drop(mode.m_exclamationManager);
            mode.m_mapManager = shared.m_mapManager;
            mode.m_controllerManager = shared.m_controllerManager;
            mode.m_effectManager = shared.m_effectManager;
            mode.m_monitorManager = shared.m_monitorManager;
            mode.m_exclamationManager = shared.m_exclamationManager;
        }
    }

    static void Drop(Component component)
    {
        component.transform.SetParent(null, false);
    }
    #endregion

    #region animation clips
    static void AddAnimationClips()
    {
        Animator.AddClip(typeof(PopupBaseAnimation), "open", 0.3f, "OnCompleteOpenAniamtion");
        Animator.AddClip(typeof(PopupBaseAnimation), "close", 0.2f, "OnCompleteCloseAniamtion");
        Animator.AddClip(typeof(UIPopupResultLevelClear), "open", 0.5f, "StartSizeUpRibbon", "MaxSizeRibbon");
        Animator.AddClip(typeof(ControllerLetterItem), "Hide", 0.3f, "ShowHideParticle", "EndHideAnimation");
        Animator.AddClip(typeof(UISceneResultThemeClear), null, 0.5f, "EndOpenAnmation", "StartResult");
        Animator.AddClip(typeof(UISceneResultHiddenStage), null, 0.5f, "EndOpenAnimation", "StartResult");
        Animator.AddClip(typeof(UIThemeClearCoin), null, 0.5f, "ShowCoinEffect");
        Animator.AddClip(typeof(UIThemeClearThemeList), null, 0.5f, "SetCurrentGetThemeIcon", "OpenAnimationComplete");
    }
    #endregion
}
