using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Play-screen parts: the scroll list's layout, the traced line's smoothing and the hidden stage's
// gift boxes.
public class PlayScreenTests
{
    // Rows of the given sizes, each row asked for is recorded with the item it got.
    class Rows : ICustom_Scrollrect
    {
        public float[] sizes;
        public Custom_Scrollrect_Item template;
        public Dictionary<int, Custom_Scrollrect_Item> given = new Dictionary<int, Custom_Scrollrect_Item>();

        public int Custom_Scrollrect_GetItemCount(Custom_Scrollrect scroller) { return sizes.Length; }
        public float Custom_Scrollrect_GetItemSize(Custom_Scrollrect scroller, int dataIndex) { return sizes[dataIndex]; }
        public Custom_Scrollrect_Item GetItem(Custom_Scrollrect scroller, int dataIndex, int cellIndex)
        {
            given[dataIndex] = scroller.Add_Item(template);
            return given[dataIndex];
        }
    }

    [Fact]
    public void ScrollListPlacesRowsAndGivesEveryRowInViewAnItem()
    {
        Custom_Scrollrect scroller = new GameObject("list").AddComponent<Custom_Scrollrect>();
        scroller.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 300f);
        scroller.m_Padding = new RectOffset(0, 0, 20, 10);
        scroller.m_Spacing = 5f;
        Rows rows = new Rows { sizes = new[] { 100f, 50f, 200f, 80f }, template = new GameObject("row").AddComponent<Custom_Scrollrect_Item>() };

        scroller.Set_Controller(rows, true);

        // Rows start at 20, 125, 180 and 385; the content ends 10 past the last row.
        Assert.Equal(new[] { 20f, 125f, 180f, 385f }, Enumerable.Range(0, 4).Select(i => scroller.GetScrollPositionForItemIndex(i, Custom_Scrollrect.ItemPosition.Before)));
        Assert.Equal(475f, scroller.content.sizeDelta.y);
        // The view shows 0..300: rows 0 to 2, centred on their rows, each with its own live item.
        Assert.Equal(new[] { 0, 1, 2 }, rows.given.Keys.OrderBy(k => k));
        Assert.Equal(new[] { -70f, -150f, -280f }, rows.given.OrderBy(p => p.Key).Select(p => p.Value.transform.localPosition.y));
        Assert.All(rows.given.Values, item => Assert.True(item.gameObject.activeInHierarchy));
        Assert.Equal(3, rows.given.Values.Distinct().Count());
        Assert.False(rows.template.gameObject.activeSelf);

        // Scrolled to the end (175..475): row 3 comes in on an item given back by a row that left.
        List<Custom_Scrollrect_Item> made = rows.given.Values.ToList();
        rows.given.Clear();
        scroller.m_ScrollPosition = 175f;
        Assert.Equal(new[] { 3 }, rows.given.Keys);
        Assert.Contains(rows.given[3], made);
        Assert.Equal(2, made.Count(item => item.gameObject.activeSelf));
    }

    [Fact]
    public void SmoothLinePassesThroughEveryPointAndKeepsTheEnds()
    {
        Vector3[] points = { new Vector3(0f, 0f, 0f), new Vector3(1f, 2f, 0f), new Vector3(3f, 1f, 0f), new Vector3(4f, 3f, 0f) };

        List<Vector3> line = SmoothPoint.GetSmoothPoints(points, 5);

        Assert.Equal(16, line.Count);
        for (int i = 0; i < points.Length; i++)
            Assert.True(line[i * 5] == points[i]);
        // Between points it moves on in small steps and curves rather than running straight.
        for (int i = 1; i < line.Count; i++)
            Assert.True(Vector3.Distance(line[i - 1], line[i]) < 0.8f);
        Assert.False(line[7] == Vector3.Lerp(points[1], points[2], 0.4f));
    }

    [Fact]
    public void AWordOpensTheBoxesOnItsTilesOnceAndLeavesTheOthersShut()
    {
        Environment.SetEnvironmentVariable("WORDGAME_DATA_DIR", Directory.CreateTempSubdirectory("wordgame-play").FullName);
        Intro.LoadData();
        SoundManager.Instance.Init();
        GameDataManager.HiddenStage hiddenStage = Singleton<GameDataManager>.Instance.hiddenStage;
        hiddenStage.ResetGetCount();

        // CAT runs across row 1 from column 1; one box sits on its A, one just below it.
        WordHiddenItemManager presents = new WordHiddenItemManager();
        HiddenPresentData onWord = new HiddenPresentData(new WordTileData(2, 1), 1, 0) { rewardCount = 2 };
        HiddenPresentData offWord = new HiddenPresentData(new WordTileData(2, 2), 2, 1);
        presents.GetListHiddenPresentData.AddRange(new[] { onWord, offWord });
        TableWordData cat = new TableWordData { word = "CAT", x = 1, y = 1, direction = WORD_DIRECTION.HOTIZONTAL };

        HiddenPresentManager manager = Host.Build(typeof(HiddenPresentManager), "presents").GetComponent<HiddenPresentManager>();
        manager.SetData(new TableLevelData { width = 5, height = 4 }, presents.GetListHiddenPresentData);
        Assert.Empty(manager.m_transRootPresent.gameObject.GetComponentsInChildren<HiddenPresentItem>());
        manager.StartCoroutine(manager.PlayStartEffect());
        Host.RunFor(1f);
        Assert.Equal(2, manager.m_transRootPresent.gameObject.GetComponentsInChildren<HiddenPresentItem>().Length);

        // The same word found twice, as HiddenStageGameManager plays it.
        for (int i = 0; i < 2; i++)
        {
            List<HiddenPresentData> open = presents.GetOpenHiddenPresentData(cat);
            manager.RemovePresentIcon(open);
            manager.StartCoroutine(manager.OpenHiddenStagePresent(open));
            Host.RunFor(1f);
        }

        Assert.Equal(2, hiddenStage.GetHiddenItemDataByIndex(1).getCount);
        Assert.Equal(0, hiddenStage.GetHiddenItemDataByIndex(2).getCount);
        Assert.Equal(HiddenPresentData.PRESENT_STATE.NOT_OPEN, offWord.state);
        HiddenPresentItem shut = Assert.Single(manager.m_transRootPresent.gameObject.GetComponentsInChildren<HiddenPresentItem>());
        Assert.Same(offWord, shut.presentData);
        Assert.Equal(new Vector3(0f, -48f, 0f), shut.transform.localPosition);
        Assert.Equal("x2", Assert.Single(manager.m_transRootPresent.gameObject.GetComponentsInChildren<HiddenPresentResult>()).m_textCount.text);
    }
}
