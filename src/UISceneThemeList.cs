/*
 * Theme and level selection screen built on a Custom_Scrollrect, whose rows this class supplies
 * through the ICustom_Scrollrect callbacks. Row 0 is a title and row n shows listThemeData[n-1].
 * The theme whose index equals the selected theme index is sized and drawn expanded, with its
 * level list. OnEnable selects the theme and level of the level in progress, reloads the list and
 * tweens the scroll toward that level. Tapping a theme toggles its expansion, and tapping a
 * cleared or playing level starts a normal game.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UISceneThemeList : SceneBase, ICustom_Scrollrect
{
    public Custom_Scrollrect m_scrollRect;
    public UIThemeListItem m_scrollItem;

    /// <summary>
    /// Row sizes in scroll units, used by Custom_Scrollrect_GetItemSize and SetPlayLevelPosition.
    /// </summary>
    private readonly float m_titleHeight = 300f;
    private readonly float m_themeItemHeight = 180f;
    private readonly float m_levelItemHeight = 125f;
    private readonly float m_levelListPaddingTop = 50f;
    private readonly float m_levelListSpacingY = 10f;

    public override void AndroidBackKey()
    {
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneLobby>();
        base.AndroidBackKey();
    }

    /// <summary>
    /// Hands this object to the scroll rect as its controller, then builds rows from the current
    /// data.
    /// </summary>
    private void Awake()
    {
        m_scrollRect.Set_Controller(this, true);
        m_scrollRect.ReloadData();
    }

    private void OnEnable()
    {
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);
        this.SetTopPanel();

        // Selecting the theme in progress expands it, so the reload below sizes that row with its
        // levels before the scroll target is computed.
        GameLevelData lastplayLevelData = Singleton<GameDataManager>.Instance.theme.GetProgressLevelData();
        Singleton<GameDataManager>.Instance.ingame.SetSelectThemeIndex(lastplayLevelData.themeIndex);
        Singleton<GameDataManager>.Instance.ingame.SetSelectLevelIndex(lastplayLevelData.levelIndex);

        m_scrollRect.ReloadData();
        // Runs as a coroutine because it waits frames before starting the tween.
        StartCoroutine(SetPlayLevelPosition());
    }

    private void SetTopPanel()
    {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK | UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN);
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK | UITopPanel.TOP_PANEL_BUTTON_TYPE.COIN);
        MonoSingleTon<UITopPanel>.Instance.SetBackEvent(this.OnClickBack);
    }

    private void OnClickBack()
    {
        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneLobby>();
    }

    private void OnClickTheme(GameThemeData selectThemeData)
    {
        // Tapping the selected theme sets the selection to 0; tapping any other theme selects it.
        // The reload then resizes rows to match.
        if (selectThemeData.index == Singleton<GameDataManager>.Instance.ingame.selectThemeIndex)
            Singleton<GameDataManager>.Instance.ingame.SetSelectThemeIndex(0);
        else
            Singleton<GameDataManager>.Instance.ingame.SetSelectThemeIndex(selectThemeData.index);

        m_scrollRect.ReloadData();
    }

    private void OnClickLevel(GameLevelData selectLevelData)
    {
        //play상태나 clear상태가 아니면 return
        if (selectLevelData.saveData.isClear == false && selectLevelData.saveData.isPlay == false)
            return;

        // Level and game type are stored before the scene switch and NewGame, so they are in place
        // when the game starts.
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COLLECT);
        Singleton<GameDataManager>.Instance.ingame.SetSelectLevelIndex(selectLevelData.levelIndex);
        Singleton<GameDataManager>.Instance.ingame.SetGameType(GAME_TYPE.NORMAL);

        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneInGame>();
        MonoSingleTon<GameManager>.Instance.NewGame();
    }

    private IEnumerator SetPlayLevelPosition()
    {
        // Indices are made zero-based, and the theme then gets the title offset back. For example,
        // selected theme 3 becomes 2, then 3 again, and selected level 6 becomes 5.
        int themeIndex = Singleton<GameDataManager>.Instance.ingame.selectThemeIndex - 1;
        int levelIndex = Singleton<GameDataManager>.Instance.ingame.selectLevelIndex - 1;

        //add title
        themeIndex += 1;

        //content pos
        float offset = this.m_scrollRect.vertical ? this.m_scrollRect.m_Padding.vertical : this.m_scrollRect.m_Padding.horizontal;
        // Start of that data row, less the scroll padding on its axis.
        float newScrollPosition = this.m_scrollRect.GetScrollPositionForDataIndex(themeIndex, Custom_Scrollrect.ItemPosition.Before) - offset;
        // Keeps the position between 0 and the start of the item at GetSmallListItemSize.Count -
        // 1.
        newScrollPosition = Mathf.Clamp(newScrollPosition - this.m_scrollRect.m_Spacing, 0,
                                        this.m_scrollRect.GetScrollPositionForItemIndex(this.m_scrollRect.GetSmallListItemSize.Count - 1,
                                                                                        Custom_Scrollrect.ItemPosition.Before));

        // Moves into the expanded level list. With levelIndex 5, it adds 125*(5-3)+50 = 300, which
        // leaves earlier levels in view above. Levels below the fourth give a negative step.
        newScrollPosition += this.m_levelItemHeight * (levelIndex - 3) + this.m_levelListPaddingTop;
        // The tween begins 1280 units before the target, or at 0 if that would be negative. The
        // list therefore visibly scrolls down to the target.
        float start = newScrollPosition - 1280f > 0 ? newScrollPosition - 1280f : 0;

        // Jump to the start and wait two frames before tweening from it.
        this.m_scrollRect.m_ScrollPosition = start;
        yield return null;
        yield return null;

        // Eases from start to target over 1.5 with an overshoot-and-settle curve.
        StartCoroutine(this.m_scrollRect.TweenPosition(EasingCurve.TweenType.easeOutBack, 1.5f, start, newScrollPosition));
    }

    //Interface 구현
    public int Custom_Scrollrect_GetItemCount(Custom_Scrollrect scroller)
    {
        // One extra row for the title at data index 0.
        return Singleton<GameDataManager>.Instance.theme.listThemeData.Count + 1;
    }

    public float Custom_Scrollrect_GetItemSize(Custom_Scrollrect scroller, int dataIndex)
    {
        if (dataIndex == 0)
            return this.m_titleHeight;

        GameThemeData data = Singleton<GameDataManager>.Instance.theme.listThemeData[dataIndex - 1];
        // Only the selected theme is sized as expanded.
        bool isOpenTheme = data.index == Singleton<GameDataManager>.Instance.ingame.selectThemeIndex;

        if (isOpenTheme)
        {
            GameLevelData playLevel = data.GetPlayLevel();
            // A theme with a level in progress gets one extra slot, matching the ad item
            // UIThemeListItem inserts before that level.
            int playLevelCount = (playLevel == null) ? 0 : 1;

            // For example, 8 levels plus a play level give 180 + 9*125 + 8*10 + 50 = 1435.
            return this.m_themeItemHeight +
            ((data.listLevel.Count + playLevelCount) * this.m_levelItemHeight)
            + ((data.listLevel.Count - 1 + playLevelCount) * this.m_levelListSpacingY) + this.m_levelListPaddingTop;
        }
        else
        {
            return this.m_themeItemHeight;
        }
    }

    public Custom_Scrollrect_Item GetItem(Custom_Scrollrect scroller, int dataIndex, int cellIndex)
    {
        // Row 0 gets the title setup; every other row gets its theme data and both click
        // callbacks.
        UIThemeListItem item = scroller.Add_Item(this.m_scrollItem) as UIThemeListItem;

        if (dataIndex == 0)
        {
            item.SetData();
        }
        else
        {
            item.SetData(Singleton<GameDataManager>.Instance.theme.listThemeData[dataIndex - 1], this.OnClickTheme, this.OnClickLevel);
        }

        return item;
    }
}
