/*
 * A command-line driver for the game code: it builds a Scene, then acts on the first argument.
 * "missions" loads a CSV and prints each mission's comment. "shop" lists every purchase and
 * free-gold item with its sale figure. "buy" sets up billing, buys one item and prints the gold
 * and the labels that show it. "ad" shows an interstitial across host frames, and "locale" prints
 * the device locale. Start runs only when the host sends it, so each case sends it before calling
 * in. An unknown or missing command prints usage and exits with 1; the others exit with 0.
 */
using System;
using System.IO;
using UnityEngine;

// The host: makes the scene, sends Start, runs frames and presses the button that the command names,
// then prints what the screen would show.
string command = args.Length > 0 ? args[0] : "";
Scene scene = new Scene();
switch (command)
{
	case "missions":
		// The CSV path must be the second argument; without one, args[1] throws before anything
		// loads.
		scene.missionData.Editror_csvMission = new TextAsset(File.ReadAllText(args[1]));
		scene.missionData.gameObject.SendMessage("Start");
		scene.missionData.Editor_MisstableDataLoad();
		foreach (string comment in scene.missionData.MissionCommentStrList)
			Console.WriteLine(comment);
		break;

	case "shop":
	case "buy":
		// item is the index of the argument that names the item. For example, "buy
		// GoldBuyType_5000 10" gives item 1 and a sale of "10", while "shop 10" gives item 0 and
		// reads the sale from args[1].
		int item = command == "buy" ? 1 : 0;
		// With no sale argument the percent is "0".
		scene.springComs.SalePercent = args.Length > item + 1 ? args[item + 1] : "0";
		FingerSoccerGooglaBillingManager billing = scene.billing;
		billing.gameObject.SendMessage("Start");
		billing.InitItemData();
		if (command == "shop")
		{
			foreach (E_PurchaseItemType type in Enum.GetValues<E_PurchaseItemType>())
			{
				PurchaseItemTableData purchaseItem = billing.GetPurchaseItemTableData(type);
				Console.WriteLine("{0} {1}: gold {2}, price {3}, with sale {4}", purchaseItem.ItemType, purchaseItem.PurchaseGoogleUID,
					purchaseItem.AddGoldCount, purchaseItem.PurchaseDollerPrice, billing.GetpercentLast(purchaseItem.AddGoldCount));
			}
			foreach (E_FreeGoldItemType type in Enum.GetValues<E_FreeGoldItemType>())
			{
				FreeGoldItemTableData freeItem = billing.GetFreeItemTableData(type);
				Console.WriteLine("{0} {1}: gold {2}", freeItem.ItemType, freeItem.BTNLabel, freeItem.AddGoldCount);
			}
			break;
		}
		// Only the buy path sets up billing, and it does so after InitItemData has filled the item
		// tables.
		billing.InitSettingGoogleBillingDatas();
		// Enum.Parse throws ArgumentException for a name that E_PurchaseItemType lacks.
		billing.SetPurchaseItemClick(Enum.Parse<E_PurchaseItemType>(args[item]));
		Console.WriteLine("Gold: {0}", scene.player.Gold);
		Console.WriteLine("Buy gold panel label: {0}", scene.ui.BuyGoldPanelUICom.GoldLabel.text);
		Console.WriteLine("Buy item panel label: {0}", scene.ui._PlayingUI.MemBuyItemPanel.GoldLabel.text);
		// The box is active only if the purchase raised it; the shop tests show this for an item
		// missing from the table.
		if (scene.modal.MessageBox.activeSelf)
			Console.WriteLine("Message box: {0}: {1}", scene.modal.TitleLabel.text, scene.modal.ContentsLabel.text);
		break;

	case "ad":
		scene.ad.gameObject.SendMessage("Start");
		// This first frame lets the callback that Start queued run, so the ad is loaded before it
		// is shown; the ad tests show that a show before any frame goes home at once.
		scene.Frame();
		scene.ui.m_IsHome = args.Length > 1 && args[1] == "home";
		scene.ad.ShowInterstitial();
		// This second frame runs the impression and close callbacks that the show queued.
		scene.Frame();
		Console.WriteLine("Home screen open: {0}", scene.ui.HomePanel.activeSelf);
		// Destroy sends OnDestroy to the ad object's components, which the ad tests expect to
		// dispose of the ad.
		UnityEngine.Object.Destroy(scene.ad.gameObject);
		break;

	case "locale":
		Console.WriteLine(GetAndroidDeviceLanguage.GetCountry());
		Console.WriteLine(GetAndroidDeviceLanguage.GetLanguage());
		Console.WriteLine(GetAndroidDeviceLanguage.GetISO3Language());
		break;

	default:
		Console.WriteLine("usage: missions FILE | shop [SALE] | buy ITEM [SALE] | ad [home] | locale");
		return 1;
}
return 0;
