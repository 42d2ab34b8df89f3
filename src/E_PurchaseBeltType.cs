/// <summary>
/// Belt kinds a purchase item carries in PurchaseBeltType.
/// </summary>
public enum E_PurchaseBeltType { None, Hot, Best }
