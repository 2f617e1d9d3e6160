/// <summary>
/// One shop item. strPrice is the store's price text; empty shows the "Buy" label.
/// </summary>
public class GameShopData
{
    public int index;
    public SHOP_TYPE type;
    public int coin;
    public int bonus;
    public string id;
    public string strPrice;

    public GameShopData(TableShopData tableData)
    {
        this.index = tableData.index;
        this.type = tableData.type;
        this.coin = tableData.coin;
        this.bonus = tableData.bonus;
        this.id = tableData.id;
        this.strPrice = string.Empty;
    }

    public GameShopData(int index, SHOP_TYPE type, int coin, int bonus, string id, string strPrice)
    {
        this.index = index;
        this.type = type;
        this.coin = coin;
        this.bonus = bonus;
        this.id = id;
        this.strPrice = strPrice;
    }
}
