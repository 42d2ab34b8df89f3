/// <summary>
/// One gold pack. In the tests, GoldBuyType_5000 has the store ID fs_gold_2 and costs 550.
/// </summary>
public class PurchaseItemTableData
{
	public E_PurchaseItemType ItemType;
	public E_PurchaseBeltType PurchaseBeltType;
	public string Name, Descript, BTNLabel, ThumString, PurchaseGoogleUID;
	public int AddGoldCount, DefaultAddGoldCount, PurchaseDollerPrice;
}
