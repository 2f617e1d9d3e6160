/// <summary>
/// Shop row: a coin pack or the remove-ads item, with its store product id.
/// </summary>
public class TableShopData
{
    public int index;
    public SHOP_TYPE type;
    public int coin;
    public int bonus;
    public string id;
}
