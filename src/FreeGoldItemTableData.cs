/// <summary>
/// One free-gold offer: its kind, display strings and the gold it adds.
/// </summary>
public class FreeGoldItemTableData
{
	public E_FreeGoldItemType ItemType;
	public string Name, Descript, BTNLabel, ThumString, DownURL;
	public int AddGoldCount;
}
