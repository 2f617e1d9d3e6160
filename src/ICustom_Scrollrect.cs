/// <summary>
/// What a Custom_Scrollrect asks its controller: how many rows, each row's size along the scroll
/// axis, and the item that shows a row in view.
/// </summary>
public interface ICustom_Scrollrect
{
    int Custom_Scrollrect_GetItemCount(Custom_Scrollrect scroller);

    float Custom_Scrollrect_GetItemSize(Custom_Scrollrect scroller, int dataIndex);

    /// <summary>
    /// Takes an item from scroller.Add_Item and fills it with the row's data.
    /// </summary>
    Custom_Scrollrect_Item GetItem(Custom_Scrollrect scroller, int dataIndex, int cellIndex);
}
