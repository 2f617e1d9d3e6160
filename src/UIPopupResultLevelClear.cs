/*
 * Shows a level-clear result with one heart per level of the current theme, then moves on to the
 * next level. Twenty hearts are built once in Awake from the UIHeart prefab and afterwards are
 * only shown, hidden or filled. On enable, SetData fills the texts, the theme icon and the hearts
 * for levels already passed. MaxSizeRibbon fills the heart for the level just cleared, with an
 * animation. Next closes the popup, and after the close animation it reopens the in-game scene,
 * advances the level and starts a new game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupResultLevelClear : PopupBaseAnimation
{
    #region LCS
    public Image m_imgThemeIcon;

    public Button m_btnNext;

    public Text m_textExplain;

    public Text m_textReslut;

    public Transform m_transRootHeart;

    public GameObject m_objParticle;

    /// <summary>
    /// Pool of the 20 hearts created in Awake. Nothing else in this class adds to it.
    /// </summary>
    List<UIHeart> m_listHeart = new List<UIHeart>();
    #endregion

    #region MSGPCS
    public override void AndroidBackKey()
    {
        base.AndroidBackKey();
    }

    void Awake()
    {
        CreateHeart();
    }

    void CreateHeart()
    {
        GameObject objHeart = Resources.Load<GameObject>("Prefab/UIHeart");

        // 최대 20개의 하트를 일렬 배치(ex. 20/20) 아니면 일렬 안에 배치

        const int NEED_HEART = 20;

        for (int i = 0; i < NEED_HEART; i++)
        {
            UIHeart uiHeart = Instantiate(objHeart).GetComponent<UIHeart>();
            uiHeart.transform.SetParent(m_transRootHeart);
            // Resets the local transform after parenting, so each heart sits at the root's origin
            // with unit scale.
            uiHeart.transform.localPosition = Vector3.zero;
            uiHeart.transform.localEulerAngles = Vector3.zero;
            uiHeart.transform.localScale = Vector3.one;
            uiHeart.gameObject.SetActive(false);
            m_listHeart.Add(uiHeart);
        }
    }
    #endregion

    #region MSGMCS
    protected override void OnEnable()
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.LEVELCLEAR);
        
        // Next stays hidden until the open animation completes.
        m_btnNext.gameObject.SetActive(false);

        base.OnEnable();

        SetData();
    }

    protected override void OnDisable()
    {
        DisableParticle();

        for (int i = 0, max = m_listHeart.Count; i < max; i++)
            m_listHeart[i].gameObject.SetActive(false);

        base.OnDisable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        AddButtonEvent();
        
        m_btnNext.gameObject.SetActive(true);

        base.OnCompleteOpenAniamtion();
    }

    protected override void OnCompleteCloseAniamtion()
    {
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneInGame>();

        Singleton<GameDataManager>.Instance.ingame.SetNextLevel();

        // The level is advanced before NewGame, so the new game starts on the next level.
        MonoSingleTon<GameManager>.Instance.NewGame();

        base.OnCompleteCloseAniamtion();
    }

    public override void Close()
    {
        // The interstitial check runs on every close, before the listeners are removed.
        AdManager.Instance.CheckShowInterstitial();

        RemoveButtonEvent();

        base.Close();
    }   
    #endregion

    #region MSGCS
    void AddButtonEvent()
    {
        m_btnNext.onClick.AddListener(OnClickNext);
    }

    void RemoveButtonEvent()
    {
        m_btnNext.onClick.RemoveListener(OnClickNext);
    }

    void OnClickNext()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        Close();
    }


    void SetData()
    {
        GameThemeData themeData = Singleton<GameDataManager>.Instance.ingame.GetCurrentThemeData();
        GameLevelData levelData = Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData();

        m_textExplain.text = "Your talent is very good!";
        m_textReslut.text = string.Format("LEVEL {0}/{1} COMPLETED", levelData.levelIndex, themeData.listLevel.Count);


        m_imgThemeIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeIconByThemeIndex(themeData.index);

        // 비활성화
        for (int i = 0, max = m_listHeart.Count; i < max; i++)
        {
            m_listHeart[i].gameObject.SetActive(false);
            m_listHeart[i].SetActiveHeart(false);
        }

        // 현재 스테이지 전 스테이지까지는 활성화
        for (int i = 0, max = themeData.listLevel.Count; i < max; i++)
        {
            // Requires the theme to have at most 20 levels, the pool size. With 5 levels and
            // levelIndex 3, hearts 0 to 4 are shown and 0 and 1 are filled. Heart 2 is filled
            // later by SetHeart.
            m_listHeart[i].gameObject.SetActive(true);

            if (i < levelData.levelIndex - 1)
                m_listHeart[i].SetActiveHeart(true);
        }
    }

    public void StartSizeUpRibbon()
    {
        m_objParticle.SetActive(true);
        // Invoked by method name, so renaming DisableParticle breaks this timer. The particles are
        // also stopped in OnDisable.
        Invoke("DisableParticle", 4f);
    }

    void DisableParticle()
    {
        m_objParticle.SetActive(false);
    }

    public void MaxSizeRibbon()
    {
        SetHeart();
    }

    void SetHeart()
    {
        GameLevelData levelData = Singleton<GameDataManager>.Instance.ingame.GetCurrentLevelData();

        // levelIndex is 1-based, so level 3 fills and animates heart 2.
        m_listHeart[levelData.levelIndex - 1].SetActiveHeart(true);
        m_listHeart[levelData.levelIndex - 1].ShowAnimation();
    }
    #endregion
}
