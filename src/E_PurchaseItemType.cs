/// <summary>
/// Gold purchase items, which the buy command parses by name.
/// </summary>
public enum E_PurchaseItemType { GoldBuyType_1000, GoldBuyType_5000, GoldBuyType_10000, GoldBuyType_30000, GoldBuyType_100000 }
