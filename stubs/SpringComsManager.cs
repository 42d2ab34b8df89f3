// Stand-in for the game server's link, which sends the shop's sale percent: here the percent is
// set on the component ("0" unless set).
public class SpringComsManager : Singleton_Mono<SpringComsManager>
{
	public string SalePercent = "0";

	public string GetSalePercent()
	{
		return SalePercent;
	}
}
