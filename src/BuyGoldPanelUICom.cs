/*
 * Shows the player's current gold as text in the buy-gold panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGoldPanelUICom : MonoBehaviour
{
	public Text GoldLabel;

	public void UpdateBuyGoldPanelUIComGoldLabel()
	{
		GoldLabel.text = PlayerDataManager.GetI.Gold.ToString();
	}
}
