using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A ScrollRect whose rows come from a controller (ICustom_Scrollrect). Rows are laid out along
/// the scroll axis by their sizes with m_Padding and m_Spacing; only rows in view hold an item, and
/// items of rows leaving the view are handed out again by Add_Item.
/// </summary>
public class Custom_Scrollrect : ScrollRect
{
    public enum ItemPosition
    {
        Before,     // the row's start edge
        After,      // the row's end edge
    }

    public RectOffset m_Padding = new RectOffset();
    public float m_Spacing;

    private ICustom_Scrollrect m_controller;

    /// <summary>
    /// Every row's size along the axis, and its start measured from the content's start edge
    /// (padding included).
    /// </summary>
    private List<float> m_listItemSize = new List<float>();
    private List<float> m_listItemOffset = new List<float>();
    private float m_contentSize;
    private float m_scrollPosition;

    /// <summary>
    /// Items showing a row, by row index; items out of view waiting to be handed out again; and
    /// the template each item was made from.
    /// </summary>
    private Dictionary<int, Custom_Scrollrect_Item> m_dicActiveItem = new Dictionary<int, Custom_Scrollrect_Item>();
    private List<Custom_Scrollrect_Item> m_listRecycleItem = new List<Custom_Scrollrect_Item>();
    private Dictionary<Custom_Scrollrect_Item, Custom_Scrollrect_Item> m_dicItemTemplate = new Dictionary<Custom_Scrollrect_Item, Custom_Scrollrect_Item>();

    #region 속성
    public List<float> GetSmallListItemSize { get { return m_listItemSize; } }

    /// <summary>
    /// Distance scrolled from the content's start edge, kept between 0 and the content's overhang
    /// past the view. Setting it moves the content and takes items for the rows coming into view.
    /// </summary>
    public float m_ScrollPosition
    {
        get { return m_scrollPosition; }
        set
        {
            m_scrollPosition = Mathf.Clamp(value, 0f, Mathf.Max(0f, m_contentSize - ViewSize));
            SetContentPosition();
            RefreshItem();
        }
    }

    private float ViewSize
    {
        get
        {
            Rect rect = GetComponent<RectTransform>().rect;
            return vertical ? rect.height : rect.width;
        }
    }
    #endregion

    #region 데이터 설정
    /// <summary>
    /// With isReload the rows are built at once; a list handed its data before its controller
    /// (UIFindWordList) shows them this way.
    /// </summary>
    public void Set_Controller(ICustom_Scrollrect controller, bool isReload)
    {
        m_controller = controller;

        if (isReload)
        {
            ReloadData();
        }
    }

    /// <summary>
    /// Asks the controller again for every row; the scroll position is kept (within the new
    /// content). Does nothing before a controller is set.
    /// </summary>
    public void ReloadData()
    {
        if (m_controller == null)
        {
            return;
        }

        foreach (Custom_Scrollrect_Item item in m_dicActiveItem.Values)
        {
            RecycleItem(item);
        }
        m_dicActiveItem.Clear();

        m_listItemSize.Clear();
        m_listItemOffset.Clear();

        float offset = vertical ? m_Padding.top : m_Padding.left;
        for (int i = 0, count = m_controller.Custom_Scrollrect_GetItemCount(this); i < count; i++)
        {
            float size = m_controller.Custom_Scrollrect_GetItemSize(this, i);
            m_listItemSize.Add(size);
            m_listItemOffset.Add(offset);
            offset += size + m_Spacing;
        }

        // The last row has no spacing after it, only the end padding.
        if (m_listItemSize.Count > 0)
        {
            offset -= m_Spacing;
        }
        m_contentSize = offset + (vertical ? m_Padding.bottom : m_Padding.right);

        Vector2 contentSize = content.sizeDelta;
        content.sizeDelta = vertical ? new Vector2(contentSize.x, m_contentSize) : new Vector2(m_contentSize, contentSize.y);

        m_ScrollPosition = m_scrollPosition;
    }

    /// <summary>
    /// Hands out an item made from the template, reusing one that went out of view. The template
    /// itself is only a pattern and is hidden.
    /// </summary>
    public Custom_Scrollrect_Item Add_Item(Custom_Scrollrect_Item template)
    {
        Custom_Scrollrect_Item item = m_listRecycleItem.Find(x => m_dicItemTemplate[x] == template);

        if (item != null)
        {
            m_listRecycleItem.Remove(item);
        }
        else
        {
            template.gameObject.SetActive(false);
            item = Instantiate(template);
            m_dicItemTemplate.Add(item, template);
            item.transform.SetParent(content, false);
        }

        item.gameObject.SetActive(true);
        return item;
    }
    #endregion

    #region 위치
    public float GetScrollPositionForDataIndex(int dataIndex, ItemPosition position)
    {
        // Rows do not loop, so a row's data index is its item index.
        return GetScrollPositionForItemIndex(dataIndex, position);
    }

    public float GetScrollPositionForItemIndex(int itemIndex, ItemPosition position)
    {
        if (position == ItemPosition.After)
        {
            return m_listItemOffset[itemIndex] + m_listItemSize[itemIndex];
        }

        return m_listItemOffset[itemIndex];
    }

    /// <summary>
    /// Moves the scroll position from start to end along the curve over time seconds.
    /// </summary>
    public IEnumerator TweenPosition(EasingCurve.TweenType type, float time, float start, float end)
    {
        float elapsed = 0f;
        while (elapsed < time)
        {
            elapsed += Time.deltaTime;
            m_ScrollPosition = EasingCurve.Tween(type, start, end, Mathf.Clamp01(elapsed / time));
            yield return null;
        }
    }

    /// <summary>
    /// The content's start edge sits on the view's start edge, moved back by the scroll position.
    /// </summary>
    private void SetContentPosition()
    {
        float halfView = ViewSize / 2f;
        Vector3 position = content.localPosition;
        content.localPosition = vertical ? new Vector3(position.x, halfView + m_scrollPosition, position.z)
                                         : new Vector3(-halfView - m_scrollPosition, position.y, position.z);
    }
    #endregion

    #region 아이템
    private bool IsInView(int index)
    {
        return m_listItemOffset[index] < m_scrollPosition + ViewSize && m_listItemOffset[index] + m_listItemSize[index] > m_scrollPosition;
    }

    /// <summary>
    /// Rows leaving the view give their items back; rows coming into view take one from the
    /// controller.
    /// </summary>
    private void RefreshItem()
    {
        List<int> listOutIndex = new List<int>();
        foreach (KeyValuePair<int, Custom_Scrollrect_Item> pair in m_dicActiveItem)
        {
            if (!IsInView(pair.Key))
            {
                listOutIndex.Add(pair.Key);
            }
        }

        for (int i = 0, count = listOutIndex.Count; i < count; i++)
        {
            RecycleItem(m_dicActiveItem[listOutIndex[i]]);
            m_dicActiveItem.Remove(listOutIndex[i]);
        }

        for (int i = 0, count = m_listItemSize.Count; i < count; i++)
        {
            if (!IsInView(i) || m_dicActiveItem.ContainsKey(i))
            {
                continue;
            }

            Custom_Scrollrect_Item item = m_controller.GetItem(this, i, i);
            SetItemPosition(item, i);
            m_dicActiveItem.Add(i, item);
        }
    }

    /// <summary>
    /// The item is centred on its row and sized to it along the axis.
    /// </summary>
    private void SetItemPosition(Custom_Scrollrect_Item item, int index)
    {
        float center = m_listItemOffset[index] + m_listItemSize[index] / 2f;
        item.transform.localPosition = vertical ? new Vector3(0f, -center, 0f) : new Vector3(center, 0f, 0f);
        item.transform.localEulerAngles = Vector3.zero;
        item.transform.localScale = Vector3.one;

        RectTransform rectItem = item.GetComponent<RectTransform>();
        Vector2 size = rectItem.sizeDelta;
        rectItem.sizeDelta = vertical ? new Vector2(size.x, m_listItemSize[index]) : new Vector2(m_listItemSize[index], size.y);
    }

    private void RecycleItem(Custom_Scrollrect_Item item)
    {
        item.gameObject.SetActive(false);
        m_listRecycleItem.Add(item);
    }
    #endregion
}
