/*
 * The play screen, giving access to its buy-item panel.
 */
using UnityEngine;

public class csPlayingUI : MonoBehaviour
{
	public BuyItemPanel MemBuyItemPanel;
}
