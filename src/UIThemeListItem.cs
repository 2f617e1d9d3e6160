/*
 * Row view for the theme list: either the title row, or one theme with its progress icon and, when
 * that theme is selected, an expanded list of level items. SetData with a theme stores the data
 * and callbacks, then fills the icon, name and letter-count sprites, the progress state and the
 * level list. The parameterless SetData turns the row into the title. Level and ad items are
 * popped from PoolingManager and tracked in m_listLevelItems, so they can be pushed back before
 * the list is rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIThemeListItem : Custom_Scrollrect_Item
{
    public Transform m_transRootThemeItem;
    public Button m_btnTheme;
    public Image m_imgThemeIcon;
    public GameObject m_objClear;
    public GameObject m_objPlay;
    public GameObject m_objLock;
    public Image m_imgThemeName;
    public Image m_imgLetterCount;
    public Sprite[] m_spriteLetterCount;
    public GameObject m_objLevelList;
    public RectTransform m_rectLevelListBack;
    public RectTransform m_rectLevelList;

    private UnityAction<GameLevelData> m_actionSelectLevel;
    /// <summary>
    /// Height of the expanded level list from the last SetLevelList.
    /// </summary>
    private int levelTotalHeight;

    public GameObject m_objTitle;
    private UnityAction<GameThemeData> m_actionSelectTheme;
    private GameThemeData m_themeData;
    /// <summary>
    /// Every item this row has popped from the pool, ads included; ReSetLevelItem returns them all.
    /// </summary>
    private List<UILevelListItem> m_listLevelItems = new List<UILevelListItem>();

    /// <summary>
    /// The theme button listener is added on enable and removed on disable, so the adds and removes
    /// stay paired.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        this.AddButtonEvent();
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        this.RemoveButtonEvent();
    }

    private void AddButtonEvent()
    {
        this.m_btnTheme.onClick.AddListener(this.OnClickTheme);
    }

    private void RemoveButtonEvent()
    {
        this.m_btnTheme.onClick.RemoveListener(this.OnClickTheme);
    }

    private void OnClickTheme()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);

        // The title row sets this callback to null, so a click there only plays the sound.
        if (this.m_actionSelectTheme != null)
            this.m_actionSelectTheme(m_themeData);
    }

    //set 함수들
    public void SetData(GameThemeData themeData, UnityAction<GameThemeData> actionSelectTheme, UnityAction<GameLevelData> actionSelectLevel)
    {
        this.m_themeData = themeData;
        this.m_actionSelectTheme = actionSelectTheme;
        this.m_actionSelectLevel = actionSelectLevel;

        this.m_transRootThemeItem.gameObject.SetActive(true);
        this.m_objTitle.SetActive(false);

        this.SetIcon();
        this.SetText();
        this.SetProgressIcon();
        this.SetLevelList();
    }

    private void SetIcon()
    {
        this.m_imgThemeIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeIconByThemeIndex(this.m_themeData.index);
        this.m_imgThemeIcon.SetNativeSize();
    }

    private void SetText()
    {
        this.m_imgThemeName.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeNameByThemeIndex(m_themeData.index);
        // Letter-count sprites start at 3 letters: a 5-letter theme uses m_spriteLetterCount[2].
        // Fewer than 3 letters falls outside the array.
        this.m_imgLetterCount.sprite = this.m_spriteLetterCount[m_themeData.letter - 3];
        this.m_imgThemeName.SetNativeSize();
    }

    private void SetProgressIcon()
    {
        // Exactly one of clear, play and lock is shown: lock when the theme is not open, otherwise
        // clear or play depending on isClear.
        m_objClear.SetActive(this.m_themeData.saveData.isOpen && this.m_themeData.saveData.isClear);
        m_objPlay.SetActive(this.m_themeData.saveData.isOpen && !this.m_themeData.saveData.isClear);
        m_objLock.SetActive(!this.m_themeData.saveData.isOpen);
    }

    private void SetLevelList()
    {
        this.m_objLevelList.SetActive(this.m_themeData.index == Singleton<GameDataManager>.Instance.ingame.selectThemeIndex);

        // Only the selected theme builds a level list; any other theme just has its root
        // re-centred.
        if (this.m_themeData.index == Singleton<GameDataManager>.Instance.ingame.selectThemeIndex)
        {
            // Both the list and its background take the same height.
            levelTotalHeight = this.GetLevelListHeight();
            this.m_rectLevelListBack.sizeDelta = new Vector2(this.m_rectLevelListBack.sizeDelta.x, levelTotalHeight);
            this.m_rectLevelList.sizeDelta = new Vector2(this.m_rectLevelList.sizeDelta.x, levelTotalHeight);
            // Lifts the theme header by half the list height. For example, one level with no play
            // level gives 125 + 0 + 20 = 145, so the header sits at y 72.5.
            this.m_transRootThemeItem.localPosition = new Vector3(0, levelTotalHeight / 2.0f, 0);
            //아이템 중앙 에서 시작하려면 (typeHeight/2) - (0.5f*typeHeight)
            this.m_objLevelList.transform.localPosition = new Vector3(0, -61.5f, 0);

            // Old items go back to the pool before new ones are popped, so rebuilding on every
            // reload does not pile up children.
            ReSetLevelItem();
            SetLevelItem();
        }
        else
        {
            this.m_transRootThemeItem.localPosition = Vector3.zero;
        }
    }
    private void ReSetLevelItem()
    {
        for (int i = 0, count = m_listLevelItems.Count; i < count; i++)
        {
            MonoSingleTon<PoolingManager>.Instance.PushLevelListItem(m_listLevelItems[i]);
        }
        m_listLevelItems.Clear();
    }
    private void SetLevelItem()
    {
        GameLevelData playLevel = this.m_themeData.GetPlayLevel();

        for (int i = 0, count = this.m_themeData.listLevel.Count; i < count; i++)
        {
            //광고 배너용 item
            if (playLevel != null && playLevel.levelIndex == m_themeData.listLevel[i].levelIndex)
            {
                SetCrossAdItem();
            }

            UILevelListItem item = MonoSingleTon<PoolingManager>.Instance.PopLevelListItem();

            // Reparented into the list, then position, rotation and scale are reset so that a
            // pooled item carries nothing from its last use.
            item.transform.SetParent(this.m_rectLevelList);
            item.transform.localPosition = Vector3.zero;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;

            item.SetData(m_themeData.listLevel[i], this.m_actionSelectLevel);
            m_listLevelItems.Add(item);
        }
    }

    /// <summary>
    /// Same placement as a level item, but filled with a random in-house entry from gameboost
    /// instead of a level.
    /// </summary>
    private void SetCrossAdItem()
    {
        UILevelListItem item = MonoSingleTon<PoolingManager>.Instance.PopLevelListItem();

        item.transform.SetParent(this.m_rectLevelList);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = Vector3.zero;
        item.transform.localScale = Vector3.one;

        item.SetAD(Singleton<GameDataManager>.Instance.gameboost.GetRandomInhouseData());
        m_listLevelItems.Add(item);
    }

    public void SetData()
    {
        // Clearing the data and callbacks makes a later theme click in title mode do nothing
        // beyond its sound.
        this.m_themeData = null;
        this.m_actionSelectTheme = null;
        this.m_actionSelectLevel = null;

        this.m_objLevelList.SetActive(false);
        this.m_transRootThemeItem.gameObject.SetActive(false);
        this.m_objTitle.SetActive(true);
    }

    /// <summary>
    /// Uses the same formula as the scroll row height, but with 10 + 10 padding. For example, 8
    /// levels plus a play level give 9*125 + 8*10 + 20 = 1225.
    /// </summary>
    private int GetLevelListHeight()
    {
        GameLevelData playLevel = this.m_themeData.GetPlayLevel();
        int playLevelCount = (playLevel == null) ? 0 : 1;
        const int typeHeight = 125;
        const int listSpacingHeight = 10;
        const int listPaddingTop = 10;
        const int listPaddingBottom = 10;

        return (this.m_themeData.listLevel.Count + playLevelCount) * typeHeight +
                ((this.m_themeData.listLevel.Count - 1 + playLevelCount) * listSpacingHeight) + listPaddingTop + listPaddingBottom; //상단 배경 10픽셀
    }
}
