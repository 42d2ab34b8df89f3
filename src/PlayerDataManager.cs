/// <summary>
/// Holds the player's gold; AddNSubGold adds p_gold, or subtracts it when p_isAdd is false, with no
/// lower limit.
/// </summary>
public class PlayerDataManager : Singleton_Mono<PlayerDataManager>
{
	public int Gold;

	public void AddNSubGold(int p_gold, bool p_isAdd)
	{
		Gold += p_isAdd ? p_gold : -p_gold;
	}
}
