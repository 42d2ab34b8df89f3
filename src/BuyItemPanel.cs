/*
 * RefreshGold copies the player's current gold into this panel's label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItemPanel : MonoBehaviour
{
	public Text GoldLabel;

	public void RefreshGold()
	{
		GoldLabel.text = PlayerDataManager.GetI.Gold.ToString();
	}
}
