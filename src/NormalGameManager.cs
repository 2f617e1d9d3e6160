/*
 * Runs a normal level on top of BaseGameManager. Init builds a WordNormalManager, and NewGame or
 * RelayGame feed its game data and tile array to the map, controller and bonus star managers
 * before playing start effects. NewGame may divert into a tutorial prefab first. InputWord checks
 * a typed word, records it in GameDataManager and plays a sound. AnswerEffect then sequences the
 * map, collect-text and star effects and finally EndGame once every answer is found. ShowHint
 * spends 20 coins to reveal one tile. The shared game state moves EFFECT_START, PLAY, EFFECT_END,
 * END through GameDataManager.ingame.
 */
using UnityEngine;
using System.Collections;

public class NormalGameManager : BaseGameManager 
{
	public BonusStarManager m_bonusStartManager;
	public EffectAddWordCollectManager m_wordCollectEffectManager;

    BaseTutorial m_tutorial;

	protected override void Awake()
	{
        // Init runs before base.Awake, so m_wordManager and the bonus stars are set up by the time
        // base.Awake runs.
        Init();
		base.Awake();
	}

	protected override void Init()
	{
        // Every later cast of m_wordManager to WordNormalManager relies on this assignment.
        m_wordManager = new WordNormalManager();
		m_wordManager.Init();
		m_bonusStartManager.Init();
		base.Init();
	}

	public override void NewGame()
	{
        GameLevelData gameLevelData = Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData();

        // Only the first tutorial returns true, because it does the whole setup itself; continuing
        // would set everything up twice. Tutorials 2 to 5 only spawn their prefab and let the
        // normal setup below run.
        if (IsShowTutorial(gameLevelData))
        {
            return;
        }

        m_wordManager.SetGameData();
		// "first level and saveData.isPlay" decides both the button state and whether the
		// controller plays its intro; the start effect uses the same test.
		m_effectManager.SetButtonState(gameLevelData.levelIndex == 1 && gameLevelData.saveData.isPlay);
        m_mapManager.SetLevelData(m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData);
        m_bonusStartManager.SetData(((WordNormalManager)m_wordManager).m_listAloneWord, m_wordManager.GetArrayWordTileData, m_wordManager.GetGameData.m_tableData);
        m_controllerManager.SetLevelData(m_wordManager.GetGameData, gameLevelData.levelIndex == 1 && gameLevelData.saveData.isPlay);
		StartCoroutine(PlayNewGameStartEffect());
	}

    bool IsShowTutorial(GameLevelData levelData)
    {
        // Each tutorial is tied to one theme and level pair and shows only while the saved
        // m_tutorialClearLevel is below its step; for example theme 2, level 3 with a cleared step
        // below TUTORIAL_004 loads Tutorial/Tutorial004.
        if (levelData.themeIndex == 1 && levelData.levelIndex == 1 && Singleton<GameDataManager>.Instance.tutorial.m_tutorialClearLevel < TUTORIAL_LEVEL.TUTORIAL_001)
        {
            GameObject res = Resources.Load<GameObject>("Tutorial/Tutorial001");
            m_tutorial = Instantiate(res).GetComponent<Tutorial001>();
            m_tutorial.transform.SetParent(MonoSingleTon<UIManager>.Instance.m_transPopupRoot);
            m_tutorial.transform.localPosition = Vector3.zero;
            m_tutorial.transform.localEulerAngles = Vector3.zero;
            m_tutorial.transform.localScale = Vector3.one;

            m_wordManager.SetGameData();
            m_effectManager.SetButtonState(levelData.levelIndex == 1 && levelData.saveData.isPlay);
            m_mapManager.SetLevelData(m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData);
            m_bonusStartManager.SetData(((WordNormalManager)m_wordManager).m_listAloneWord, m_wordManager.GetArrayWordTileData, m_wordManager.GetGameData.m_tableData);
            ((Tutorial001)m_tutorial).SetData(m_controllerManager);
            ((Tutorial001)m_tutorial).SetLevelData(m_wordManager.GetGameData, levelData.levelIndex == 1 && levelData.saveData.isPlay);
            StartCoroutine(PlayNewGameStartEffect());
            return true;
        }
        else if (levelData.themeIndex == 1 && levelData.levelIndex == 2 && Singleton<GameDataManager>.Instance.tutorial.m_tutorialClearLevel < TUTORIAL_LEVEL.TUTORIAL_002)
        {
            GameObject res = Resources.Load<GameObject>("Tutorial/Tutorial002");
            m_tutorial = Instantiate(res).GetComponent<Tutorial002>();
            m_tutorial.transform.SetParent(MonoSingleTon<UIManager>.Instance.m_transPopupRoot);
            m_tutorial.transform.localPosition = Vector3.zero;
            m_tutorial.transform.localEulerAngles = Vector3.zero;
            m_tutorial.transform.localScale = Vector3.one;
            return false;
        }
        else if (levelData.themeIndex == 2 && levelData.levelIndex == 1 && Singleton<GameDataManager>.Instance.tutorial.m_tutorialClearLevel < TUTORIAL_LEVEL.TUTORIAL_003)
        {
            GameObject res = Resources.Load<GameObject>("Tutorial/Tutorial003");
            m_tutorial = Instantiate(res).GetComponent<Tutorial003>();
            m_tutorial.transform.SetParent(MonoSingleTon<UIManager>.Instance.m_transPopupRoot);
            m_tutorial.transform.localPosition = Vector3.zero;
            m_tutorial.transform.localEulerAngles = Vector3.zero;
            m_tutorial.transform.localScale = Vector3.one;
            return false;
        }
        else if (levelData.themeIndex == 2 && levelData.levelIndex == 3 && Singleton<GameDataManager>.Instance.tutorial.m_tutorialClearLevel < TUTORIAL_LEVEL.TUTORIAL_004)
        {
            GameObject res = Resources.Load<GameObject>("Tutorial/Tutorial004");
            m_tutorial = Instantiate(res).GetComponent<Tutorial004>();
            m_tutorial.transform.SetParent(MonoSingleTon<UIManager>.Instance.m_transPopupRoot);
            m_tutorial.transform.localPosition = Vector3.zero;
            m_tutorial.transform.localEulerAngles = Vector3.zero;
            m_tutorial.transform.localScale = Vector3.one;
            return false;
        }
        else if (levelData.themeIndex == 2 && levelData.levelIndex == 4 && Singleton<GameDataManager>.Instance.tutorial.m_tutorialClearLevel < TUTORIAL_LEVEL.TUTORIAL_005)
        {
            GameObject res = Resources.Load<GameObject>("Tutorial/Tutorial005");
            m_tutorial = Instantiate(res).GetComponent<Tutorial005>();
            m_tutorial.transform.SetParent(MonoSingleTon<UIManager>.Instance.m_transPopupRoot);
            m_tutorial.transform.localPosition = Vector3.zero;
            m_tutorial.transform.localEulerAngles = Vector3.zero;
            m_tutorial.transform.localScale = Vector3.one;
            return false;
        }
        return false;
    }

	/// <summary>
	/// Unlike NewGame, it does not call SetGameData, so the word manager's current data is reused,
	/// and the controller intro flag is always false.
	/// </summary>
	public override void RelayGame()
	{
        m_controllerManager.SetLevelData(m_wordManager.GetGameData, false);
		m_mapManager.SetLevelData(m_wordManager.GetGameData, m_wordManager.GetArrayWordTileData);
		m_bonusStartManager.SetData(((WordNormalManager)m_wordManager).m_listAloneWord, m_wordManager.GetArrayWordTileData, m_wordManager.GetGameData.m_tableData);
        StartCoroutine(PlayRegameStartEffect());
	}

    protected override IEnumerator PlayNewGameStartEffect()
    {
        GameLevelData levelData = Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData();
		Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.EFFECT_START);
        yield return StartCoroutine(m_mapManager.PlayStartEffect());

		// The intro path waits for the dough effect, starts the controller start effect without
		// waiting, pauses 0.5 s, waits for the effect manager, and only then enters PLAY; other
		// levels enter PLAY at once.
		if (levelData.levelIndex == 1 && levelData.saveData.isPlay)
		{
			yield return StartCoroutine(m_controllerManager.PlayDoughEffect());
			StartCoroutine(m_controllerManager.PlayStartEffect());
            yield return new WaitForSeconds(0.5f);
            yield return StartCoroutine(m_effectManager.PlayStartEffect());
            m_bonusStartManager.ShowItem();
			Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);
		}
		else
		{
			Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);
            m_bonusStartManager.ShowItem();
			StartCoroutine(m_controllerManager.PlayStartEffect());
		}

        if (Singleton<GameDataManager>.Instance.tutorial.m_isTutorial)
        {
            // m_tutorial is only assigned by IsShowTutorial, so this relies on a tutorial prefab
            // having been spawned.
            m_tutorial.StartTutorial();
        }
    }

	protected override IEnumerator PlayRegameStartEffect()
	{
		Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.EFFECT_START);
        yield return StartCoroutine(m_mapManager.PlayStartEffect());

        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.PLAY);
        m_bonusStartManager.ShowItem();
		StartCoroutine(m_controllerManager.PlayStartEffect());
	}

    public override void SetMonitorText(string text)
    {
        m_monitorManager.SetText(text);
    }

    public override void InputWord(string word)
	{
		// A null or empty word is dropped with no sound and no effect.
		if (string.IsNullOrEmpty(word) == true)
		{
			return;
		}

		WORD_RESULT wordResult = m_wordManager.CheckWord(word);
		switch(wordResult)
		{
		case WORD_RESULT.ANSWER_SUCCESS:
			SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);
			m_wordManager.FindWord(word, WORD_TYPE.ANSWER);
			Singleton<GameDataManager>.Instance.ingame.AnswerWord(word);
			break;

		case WORD_RESULT.EXTRA_SUCCESS:
			m_wordManager.FindWord(word, WORD_TYPE.EXTRA);
			Singleton<GameDataManager>.Instance.ingame.ExtraWord(word);
			SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.WORDCOLLECT);
			break;

        case WORD_RESULT.EVENT_SUCCESS:
            m_wordManager.FindWord(word, WORD_TYPE.EVENT);
            Singleton<GameDataManager>.Instance.ingame.EventWord(word);
            SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.WORDCOLLECT);
            break;

		case WORD_RESULT.NOT_MATCH:
		// An impure word gets the same feedback as a non-match.
		case WORD_RESULT.IMPURE_SUCCESS:
			SoundManager.Instance.PlayNotMatchWord();
			break;

		case WORD_RESULT.ANSWER_ALREADY:
		case WORD_RESULT.EXTRA_ALREADY:
		case WORD_RESULT.EVENT_ALREADY:
			SoundManager.Instance.PlayNotMatchWord();
			break;
		}

		// The effect runs for every result, including misses and repeats, so the controller and
		// monitor always show the result.
		StartCoroutine(AnswerEffect(word, wordResult));
	}

	private void CallbackAnswerAloneWord(GameWordData aloneWord)
	{
		m_bonusStartManager.AnswerWord(aloneWord.word, WORD_RESULT.ANSWER_SUCCESS);
	}

	private IEnumerator AnswerEffect(string word, WORD_RESULT result)
	{
		// The end check runs before any effect, so the level is already cleared and the state set
		// to EFFECT_END while the animations play.
		bool isEndGame = CheckEndGame();
        m_controllerManager.WordResult(result);
        m_monitorManager.WordResult(result);
		// The bonus star effect runs alongside the others; the map, collect-text and star waits
		// run one after another, followed by the exclamation and a one-second pause.
		StartCoroutine(m_bonusStartManager.AnswerWord(word, result));
        yield return StartCoroutine(m_mapManager.AnswerWord(word, result));
		yield return StartCoroutine(m_wordCollectEffectManager.MoveText(word, result));
        yield return StartCoroutine(WaitStarEffectTime(word, result));
		m_exclamationManager.ShowExclamation(result, m_wordManager.IsEnd());
        yield return new WaitForSeconds(1f);

        if (isEndGame == true)
        {
            StartCoroutine(EndGame());
        }
		else
		{
			yield break;
		}
	}

    /// <summary>
    /// Adds one second only for an answered word for which IsEnableAloneWord is true, giving its
    /// star effect time to finish.
    /// </summary>
    private IEnumerator WaitStarEffectTime(string word, WORD_RESULT result)
    {
        if (result != WORD_RESULT.ANSWER_SUCCESS)
        {
            yield break;
        }
        
        if (((WordNormalManager)m_wordManager).IsEnableAloneWord(word) == true)
        {
            yield return new WaitForSeconds(1f);
        }
    }

	/// <summary>
	/// Apart from testing IsEnd, this clears the level and sets EFFECT_END, so each call on a
	/// finished level repeats those side effects.
	/// </summary>
	private bool CheckEndGame()
	{
		if (m_wordManager.IsEnd() == false)
		{
			return false;
		}
		
		Singleton<GameDataManager>.Instance.ingame.ClearLevel();
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.EFFECT_END);
		return true;
	}

	protected override IEnumerator EndGame()
	{
        // The end type is read before the wait, then the flow holds until the star-coin effect
        // stops and the controller end effect finishes.
        END_GAME_TYPE endType = Singleton<GameDataManager>.Instance.ingame.m_gameEndType;
		yield return new WaitWhile(() => Singleton<GameDataManager>.Instance.ingame.m_isPlayingStarCoinEffect);
		yield return StartCoroutine(m_controllerManager.PlayEndEffect());
        Singleton<GameDataManager>.Instance.ingame.SetGameState(GAME_STATE.END);

		switch(endType)
		{
		case END_GAME_TYPE.LEVEL_CLEAR_FIRST:
		case END_GAME_TYPE.LEVEL_CLEAR_ALREADY:
			MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupResultLevelClear>();
			break;

		// Level clears open a popup over the current scene, while theme clears close the scene and
		// open the theme result scene.
		case END_GAME_TYPE.THEME_CLREAR_FIRST:
		case END_GAME_TYPE.THEME_CLREAR_ALREADY:
		case END_GAME_TYPE.ALL_THEME_CLEAR:
			MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
			MonoSingleTon<UIManager>.Instance.OpenScene<UISceneResultThemeClear>();
			break;
		}
	}

    public override bool ShowHint()
    {
        // Fails without charging when the balance is under 20 or when the word manager finds no
        // tile to reveal; on success 20 is taken from both the stored coins and the UI counter.
        if (Singleton<GameDataManager>.Instance.common.m_coin < 20)
        {
            return false;
        }
        
        WordTileData wordTile = m_wordManager.ShowHint();
        
        if (wordTile == null)
        {
            return false;
        }
        
        Singleton<GameDataManager>.Instance.common.AddCoin(-20);
        Singleton<GameDataManager>.Instance.common.AddUICoin(-20);
        StartCoroutine(AfterUseHint(wordTile));
        return true;
    }

    private IEnumerator AfterUseHint(WordTileData wordTile)
    {
        // As in AnswerEffect, the end check comes first so the level is cleared before the reveal
        // animations.
        bool isEnd = CheckEndGame();
        m_mapManager.AnswerLetter(wordTile.x, wordTile.y);
        // If the revealed cell carries a bonus star and that reveal completes its word, the star's
        // answer effect for that word is awaited before the game can end.
        if (m_bonusStartManager.AnswerLetter(wordTile.x, wordTile.y) == true)
        {
            if (m_bonusStartManager.IsAnswerSuccess(wordTile.x, wordTile.y) == true)
            {
                yield return StartCoroutine(m_bonusStartManager.AnswerWord(m_bonusStartManager.GetStarDataByLetterPosi(wordTile.x, wordTile.y).word, WORD_RESULT.ANSWER_SUCCESS));
            }
        }
        
        if (isEnd == true)
        {
            StartCoroutine(EndGame());
        }
        else
        {
            yield break;
        }
    }
}
