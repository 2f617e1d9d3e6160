/*
 * A theme-clear result panel that shows theme cards in a 3x3 grid per page, with page marks and
 * buttons to move between pages. Awake builds two card grids and one page mark per page. The first
 * grid shows the current page; the second is filled with the target page and slid in during a page
 * change. On enable, the page holding the selected theme is shown, that theme's cleared marker is
 * hidden, and the earned icon waits at the centre until SetCurrentGetThemeIcon moves it onto its
 * card and pulses the card. Button listeners are added only by OpenAnimationComplete and are
 * removed on disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Game Result Theme List
/// </summary>
public class UIThemeClearThemeList : MonoBehaviour 
{
    /// <summary>
    /// Cards per page; the grid layout below assumes 3 columns by 3 rows.
    /// </summary>
    const int    MAX_THEME_ITEM               = 9;
    const string PREFAB_UITHEMECOLLECTIONITEM = "Prefab/UIThemeCollectionItem";
    const string PREFAB_UIPAGEMARK            = "Prefab/UIPageMark";

    #region 보유 컴포넌트
    public Transform         m_transRootFirstItem;
    public Transform         m_transRootSecondItem;
    public Transform         m_transRootItem;
    /// <summary>
    /// The visible grid for the current page.
    /// </summary>
    UIThemeCollectionItem[]  m_arrayThemeCollectionItemFisrt;
    /// <summary>
    /// The grid filled with the incoming page during a slide.
    /// </summary>
    UIThemeCollectionItem[]  m_arrayThemeCollectionItemSecond;

    public Transform     m_transRootPageItem;
    UIPageMark[]         m_arrayPageMark;

    public Button          m_btnNextTheme;
    public Button          m_btnNextList;
    public Button          m_btnPrevList;
    public Text            m_textClearExplain;
    public Image           m_imgGetThemeIcon;
    public Image           m_imgGetThemeName;
    public Text            m_textGetThemeExplain;

    public GameObject    m_objThemeIcon;
    
    /// <summary>
    /// True while a page slide runs; the page buttons ignore clicks until it ends.
    /// </summary>
    bool                 m_isMoveThemeList;
    /// <summary>
    /// Zero-based page number; page p covers theme list positions p*9 to p*9+8.
    /// </summary>
    int                  m_themeGroupIndex;
    #endregion
    #region 보유 컴포넌트

    UnityAction<UISceneResultThemeClear.THEME_CLEAR_STATE> m_actionComplete;

    #endregion
    #region 초기화 및 해제
    public void SetAction(UnityAction<UISceneResultThemeClear.THEME_CLEAR_STATE> actionComplete)
    {
        m_actionComplete = actionComplete;
    }

    void Awake()
    {
        CreateThemeItem();
        CreatePageItem();
    }

    void CreateThemeItem()
    {
        m_arrayThemeCollectionItemFisrt  = new UIThemeCollectionItem[MAX_THEME_ITEM];
        m_arrayThemeCollectionItemSecond = new UIThemeCollectionItem[MAX_THEME_ITEM];

        GameObject prefabUIThemeCollectionItem = Resources.Load<GameObject>(PREFAB_UITHEMECOLLECTIONITEM);

        for (int i = 0; i < MAX_THEME_ITEM; i++)
        {
            UIThemeCollectionItem uiThemeItem = Instantiate(prefabUIThemeCollectionItem).GetComponent<UIThemeCollectionItem>();

            uiThemeItem.transform.SetParent(m_transRootFirstItem);
            // Column i%3 and row i/3 on a 175 by 120 grid centred on the root: i = 4 lands at (0,
            // 0) and i = 8 at (175, -120).
            uiThemeItem.transform.localPosition    = new Vector3(-175f + 175f * (i % 3), 120f - 120f * (i / 3), 0f);
            uiThemeItem.transform.localEulerAngles = Vector3.zero;
            uiThemeItem.transform.localScale       = Vector3.one;
            uiThemeItem.gameObject.name            = (i + 1).ToString();

            m_arrayThemeCollectionItemFisrt[i] = uiThemeItem;
        }

        for (int i = 0; i < MAX_THEME_ITEM; i++)
        {
            UIThemeCollectionItem uiThemeItem = Instantiate(prefabUIThemeCollectionItem).GetComponent<UIThemeCollectionItem>();

            uiThemeItem.transform.SetParent(m_transRootSecondItem);
            uiThemeItem.transform.localPosition    = new Vector3(-175f + 175f * (i % 3), 120f - 120f * (i / 3), 0f);
            uiThemeItem.transform.localEulerAngles = Vector3.zero;
            uiThemeItem.transform.localScale       = Vector3.one;
            uiThemeItem.gameObject.name            = (i + 1).ToString();

            m_arrayThemeCollectionItemSecond[i] = uiThemeItem;
        }
    }

    void CreatePageItem()
    {
        // Ceiling division of the theme count by 9: 9 themes give 1 page and 10 give 2. With no
        // themes, integer division truncates toward zero and still gives one mark.
        int itemCount = (Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1) / MAX_THEME_ITEM + 1;
        m_arrayPageMark = new UIPageMark[itemCount];

        GameObject prefabUIPageMark = Resources.Load<GameObject>(PREFAB_UIPAGEMARK);

        for (int i = 0; i < itemCount; i++)
        {
            UIPageMark uiPageMark = Instantiate(prefabUIPageMark).GetComponent<UIPageMark>();

            uiPageMark.transform.SetParent(m_transRootPageItem);
            uiPageMark.transform.localEulerAngles = Vector3.zero;
            uiPageMark.transform.localScale       = Vector3.one;

            m_arrayPageMark[i] = uiPageMark;
        }
    }

    #endregion
    #region Open/Close 처리

    void OnEnable()
    {
        // 사운드
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);

        // selectThemeIndex is taken as 1-based here: themes 1 to 9 fall on page 0 and theme 10 on
        // page 1.
        m_themeGroupIndex = ((Singleton<GameDataManager>.Instance.ingame.selectThemeIndex - 1) / MAX_THEME_ITEM);
        m_isMoveThemeList = false;

        // Top 설정
        SetTopPanel();

        // 획득 Icon 이펙트
        SetEffectData();
        SetData();

        // 클리어 Explain
        SetClearExplain();

        // Hides the cleared marker on the earned theme's card so it can be revealed when the
        // flying icon arrives.
        SetActiveGetThemeIcon(false);
    }

    void OnDisable()
    {
        RemoveButtonEvent();
    }

    /// <summary>
    /// Top 설정
    /// </summary>
    void SetTopPanel()
    {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN);
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);
    }

    /// <summary>
    /// 스테이지 오픈 연출 이 끝났을때
    /// </summary>
    public void OpenAnimationComplete()
    {
        // Listeners are attached only here, so the page and next-theme buttons do nothing while
        // the open animation plays.
        AddButtonEvent();
    }
    #endregion

    #region 버튼 처리 및 이벤트
    void AddButtonEvent()
    {
        m_btnNextTheme.onClick.AddListener(OnClickNextTheme);
        m_btnNextList.onClick.AddListener(OnClickNextList);
        m_btnPrevList.onClick.AddListener(OnClickPrevList);
    }
    void RemoveButtonEvent()
    {
        m_btnNextTheme.onClick.RemoveListener(OnClickNextTheme);
        m_btnNextList.onClick.RemoveListener(OnClickNextList);
        m_btnPrevList.onClick.RemoveListener(OnClickPrevList);
    }

    /// <summary>
    /// 다른 테마로 가기 버튼 클릭
    /// </summary>
    void OnClickNextTheme()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

		if (m_actionComplete != null)
        {
            m_actionComplete(UISceneResultThemeClear.THEME_CLEAR_STATE.NEXT);
        }

    }
    /// <summary>
    /// 다음 리스트 버튼 클릭
    /// </summary>
    void OnClickNextList()
    {
        if (m_isMoveThemeList)
        {
            return;
        }

        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        m_themeGroupIndex++;
        // Clamps at the last page, (count - 1) / 9; for example, 20 themes give a last page of 2.
        if (m_themeGroupIndex >= ((Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1) / MAX_THEME_ITEM))
        {
            m_themeGroupIndex = ((Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1) / MAX_THEME_ITEM);
        }

        // Fills the second grid with the new page before the slide starts, so the incoming page is
        // visible while it moves.
        SetHideItemData();
        StartCoroutine(MoveThemeIconList(false, EndMoveThemeIconList));
    }
    /// <summary>
    /// 이전 리스트 버튼 클릭
    /// </summary>
    void OnClickPrevList()
    {
        if (m_isMoveThemeList)
        {
            return;
        }

        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        m_themeGroupIndex--;
        // Clamps at the first page so repeated presses stay at page 0.
        if (m_themeGroupIndex < 0)
        {
            m_themeGroupIndex = 0;
        }

        SetHideItemData();
        StartCoroutine(MoveThemeIconList(true, EndMoveThemeIconList));
    }
    #endregion

    #region 데이터 설정

    /// <summary>
    /// 획득 Effect 설정
    /// </summary>
    void SetEffectData()
    {
        GameThemeData gameThemeData = Singleton<GameDataManager>.Instance.ingame.GetCurrentThemeData();

        m_imgGetThemeIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeIconByThemeIndex(gameThemeData.index);
        m_imgGetThemeName.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeNameByThemeIndex(gameThemeData.index);

        m_textGetThemeExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(5)Result(Theme2)");

        m_objThemeIcon.SetActive(true);
        // Resets the earned icon to the centre, which is where MoveThemeIcon starts its move.
        m_objThemeIcon.transform.localPosition = Vector3.zero;
    }

    void SetData()
    {
        // Next is hidden on the last page and Prev on the first; with a single page, both are
        // hidden.
        m_btnNextList.gameObject.SetActive(m_themeGroupIndex != ((Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1) / MAX_THEME_ITEM));
        m_btnPrevList.gameObject.SetActive(m_themeGroupIndex != 0);

        SetThemeList();
        SetPageListData();
    }

    /// <summary>
    /// 테마 아이콘 리스트 설정
    /// </summary>
    void SetThemeList()
    {
        int maxIndex = (m_themeGroupIndex + 1) * MAX_THEME_ITEM;
        // Caps the end at the list length so a partial last page shows only its own themes; on
        // page 2 of 20 themes, only positions 18 and 19 are filled.
        maxIndex = maxIndex > Singleton<GameDataManager>.Instance.theme.listThemeData.Count ? Singleton<GameDataManager>.Instance.theme.listThemeData.Count : maxIndex;

        // 모두 Hide
        for (int i = 0; i < MAX_THEME_ITEM; i++)
        {
            m_arrayThemeCollectionItemFisrt[i].gameObject.SetActive(false);
        }

        // 설정
        for (int i = m_themeGroupIndex * MAX_THEME_ITEM; i < maxIndex; i++)
        {
            // Converts the list position to a card within the page; list position 19 on page 2
            // uses card 1.
            m_arrayThemeCollectionItemFisrt[i - (m_themeGroupIndex * MAX_THEME_ITEM)].SetThemeData(Singleton<GameDataManager>.Instance.theme.listThemeData[i]);
            m_arrayThemeCollectionItemFisrt[i - (m_themeGroupIndex * MAX_THEME_ITEM)].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 페이지 리스트 데이터 설정
    /// </summary>
    void SetPageListData()
    {
        for (int i = 0, count = m_arrayPageMark.Length; i < count; i++)
        {
            // Only the mark whose position equals the current page is selected.
            m_arrayPageMark[i].SetSelect((m_themeGroupIndex == i));
        }
    }

    /// <summary>
    /// Explain 설정
    /// </summary>
    void SetClearExplain()
    {
        // (x / x 테마 클리어)
        m_textClearExplain.text = string.Format(Singleton<TranslateManager>.Instance.GetTranslateText("(5)Result(Theme3)"), Singleton<GameDataManager>.Instance.ingame.selectThemeIndex, Singleton<GameDataManager>.Instance.theme.listThemeData.Count);
    }
    #endregion

    #region Icon Effect

    /// <summary>
    /// 창이 열렸을때 Get Theme Icon 유무 설정
    /// </summary>
    void SetActiveGetThemeIcon(bool isActive)
    {
        // Converts the 1-based theme number to a 1-based card on the current page, so the theme
        // must be on that page for the card index to fall within 0 to 8.
        int currentThemeIndex = Singleton<GameDataManager>.Instance.ingame.selectThemeIndex - (m_themeGroupIndex * MAX_THEME_ITEM);

        m_arrayThemeCollectionItemFisrt[currentThemeIndex - 1].SetActiveClearObject(isActive);
    }

    /// <summary>
    /// 현재 획득한 Icon 이펙트 처리
    /// </summary>
    public void SetCurrentGetThemeIcon()
    {
        StartCoroutine(MoveThemeIcon());
    }

    /// <summary>
    /// 획득한 Icon을 움직인 후 수정한다.
    /// </summary>
    /// <returns></returns>
    IEnumerator MoveThemeIcon()
    {
        float moveTime = 0;
        Vector3 targetPosition = GetOriginThemeIconPosition();
        // At speed 4 the move takes about a quarter of a second; Vector3.Lerp clamps t above 1, so
        // the last frame lands exactly on the target.
        while (moveTime <= 1f)
        {
            moveTime += Time.deltaTime * 4f;
            m_objThemeIcon.transform.localPosition = Vector3.Lerp(Vector3.zero, targetPosition, moveTime);

            yield return null;
        }

        m_objThemeIcon.SetActive(false);
        // Reveals the card's cleared marker once the icon has reached it.
        SetActiveGetThemeIcon(true);

        int itemIndex = Singleton<GameDataManager>.Instance.ingame.selectThemeIndex - (m_themeGroupIndex * MAX_THEME_ITEM) - 1;
        UIThemeCollectionItem uiCurrentThemeItem = m_arrayThemeCollectionItemFisrt[itemIndex];

        // 숫자 
        float sizeTime = 0;
        while (sizeTime < 1f)
        {
            sizeTime += Time.deltaTime * 5f;
            // Grows the card to 1.2 and then back, taking about 0.2 seconds each way; because Lerp
            // clamps t, the second loop ends at exactly one.
            uiCurrentThemeItem.transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(1.2f, 1.2f, 0.1f), sizeTime);

            yield return null;
        }

        sizeTime = 0;
        while (sizeTime < 1f)
        {
            sizeTime += Time.deltaTime * 5f;
            uiCurrentThemeItem.transform.localScale = Vector3.Lerp(new Vector3(1.2f, 1.2f, 0.1f), Vector3.one, sizeTime);

            yield return null;
        }
    }

    /// <summary>
    /// Uses the same grid formula as CreateThemeItem, so the icon's end point matches the card's
    /// local position.
    /// </summary>
    Vector3 GetOriginThemeIconPosition()
    {
        int itemIndex = Singleton<GameDataManager>.Instance.ingame.selectThemeIndex - (m_themeGroupIndex * MAX_THEME_ITEM) - 1;

        return new Vector3(-175f + 175f * (itemIndex % 3), 120f - 120f * (itemIndex / 3), 0f);
    }

    IEnumerator MoveThemeIconList(bool isPrev, UnityAction onComplete)
    {
        m_isMoveThemeList = true;

        // The incoming grid starts 700 units on the side opposite to the root's slide, so the
        // root's 700-unit move the other way carries it toward the centre.
        m_transRootSecondItem.localPosition = (isPrev) ? new Vector3(-700f, 0f, 0f) : new Vector3(700f, 0f, 0f);

        float moveTime = 0;
        Vector3 vecTarget = (isPrev) ? new Vector3(700f, 0f, 0f) : new Vector3(-700f, 0f, 0f);
        while (moveTime < 1f)
        {
            // At speed 10 the slide lasts about a tenth of a second.
            moveTime += Time.deltaTime * 10f;
            m_transRootItem.localPosition = Vector3.Lerp(Vector3.zero, vecTarget, moveTime);

            yield return null;
        }

        // Snaps the root back; EndMoveThemeIconList then refills the first grid with the new page
        // in the same frame.
        m_transRootItem.localPosition = Vector3.zero;

        // Cleared before onComplete runs, so the page buttons work again once the slide ends.
        m_isMoveThemeList = false;

        if (onComplete != null)
        {
            onComplete();
        }
    }

    void SetHideItemData()
    {
        int maxIndex = (m_themeGroupIndex + 1) * MAX_THEME_ITEM;
        maxIndex = maxIndex > Singleton<GameDataManager>.Instance.theme.listThemeData.Count ? Singleton<GameDataManager>.Instance.theme.listThemeData.Count : maxIndex;

        // 모두 Hide
        for (int i = 0; i < MAX_THEME_ITEM; i++)
        {
            m_arrayThemeCollectionItemSecond[i].gameObject.SetActive(false);
        }

        // 설정
        for (int i = m_themeGroupIndex * MAX_THEME_ITEM; i < maxIndex; i++)
        {
            m_arrayThemeCollectionItemSecond[i - (m_themeGroupIndex * MAX_THEME_ITEM)].SetThemeData(Singleton<GameDataManager>.Instance.theme.listThemeData[i]);
            m_arrayThemeCollectionItemSecond[i - (m_themeGroupIndex * MAX_THEME_ITEM)].gameObject.SetActive(true);
        }
    }

    void EndMoveThemeIconList()
    {
        // Resets both grids for the next slide; the second grid always returns to -700, and
        // MoveThemeIconList sets its side again at the start of each slide.
        m_transRootFirstItem.localPosition  = Vector3.zero;
        m_transRootSecondItem.localPosition = new Vector3(-700f, 0f, 0f);

        SetData();
    }
    #endregion
}
