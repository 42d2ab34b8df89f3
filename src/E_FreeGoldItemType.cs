/// <summary>
/// Free-gold item kinds, used as keys for GetFreeItemTableData.
/// </summary>
public enum E_FreeGoldItemType { GoogleADMob, ADColony, Vungle, DownLoad_Type01, DownLoad_Type02 }
