/*
 * xUnit tests that drive the game code through Scene, the shared billing client and the console.
 * Output.Of captures what an action logs by swapping Console.Out. Each test builds a fresh Scene,
 * so the singletons point at its objects. The static billing client, its inventory and its payment
 * flag carry over between tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's singletons, the billing client and the console are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Output
{
	// What the action logs.
	public static string Of(Action p_action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally block restores the console even when the action throws, such as a failed
		// Assert inside it.
		try { p_action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}

public class LocaleTests
{
	[Fact]
	public void TheDeviceLocale_OrNoneWithoutOne()
	{
		// The current culture stands for the device locale, so the test saves it and restores it
		// in finally.
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
			Assert.Equal(new[] { "KR", "ko", "kor" }, new[] { GetAndroidDeviceLanguage.GetCountry(), GetAndroidDeviceLanguage.GetLanguage(), GetAndroidDeviceLanguage.GetISO3Language() });
			// With the invariant culture the Java bridge reports no locale and throws, and each
			// getter is expected to answer "none".
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Assert.Equal(new[] { "none", "none", "none" }, new[] { GetAndroidDeviceLanguage.GetCountry(), GetAndroidDeviceLanguage.GetLanguage(), GetAndroidDeviceLanguage.GetISO3Language() });
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}
}

public class MissionTests
{
	/// <summary>
	/// The field names also form the CSV header, so the header and each row line up column for
	/// column.
	/// </summary>
	static readonly string[] m_Fields = typeof(MissionTable.Row).GetFields().Select(p_field => p_field.Name).ToArray();

	// A table row: every cell 0 or None, but those given as "Field=value".
	static string Row(params string[] p_cells)
	{
		// For example, Row("ID=0", "GoalCount=3") gives ID 0 and GoalCount 3, "None" for
		// ModeTarget, ModeBonus and PostNWallSide, and "0" for every other field.
		return string.Join(",", m_Fields.Select(p_field => p_cells.FirstOrDefault(p_cell => p_cell.StartsWith(p_field + "="))?.Split('=')[1]
			?? (p_field is "ModeTarget" or "ModeBonus" or "PostNWallSide" ? "None" : "0")));
	}

	[Fact]
	public void CommentsAndPay_OnePerMission_AfterAReload()
	{
		Editor_MissionData_Com missionData = new Scene().missionData;
		// The rows are joined with CRLF and a trailing "" adds a final empty line, which exercises
		// the '\r' trim and the blank-line skip.
		missionData.Editror_csvMission = new TextAsset(string.Join("\r\n", string.Join(",", m_Fields),
			Row("ID=0", "ModeGame=Goal", "GoalCount=3", "ShootCount=10", "StagePay=100", "SkillPay=50"),
			Row("ID=1", "ModeGame=TimeAttack", "GoalCount=5", "TimeAttack=45", "StagePay=150", "SkillPay=70"), ""));
		missionData.Editor_MisstableDataLoad();
		missionData.Editor_MisstableDataLoad();

		Assert.Equal(new[] { "Score 3 goals with 10 shots", "Score 5 goals in 45 seconds" }, missionData.MissionCommentStrList);
		int stagePay = 0, skillPay = 0;
		// Mission 1 is expected to give the StagePay 150 and SkillPay 70 from its row.
		missionData.Editor_GetMission(1, ref stagePay, ref skillPay);
		Assert.Equal((150, 70), (stagePay, skillPay));
	}

	[Fact]
	public void PercentsOutsideTheRange_AreClamped()
	{
		int[] data = new int[34];
		data[4] = 150;
		data[11] = 100;
		data[29] = -5;
		// The percents in slots 4, 11 and 29 are expected to be clamped into 0 to 100: 150 becomes
		// 100 and -5 becomes 0.
		csMission.CheckMissionTableData(ref data, new MissionTable.Row { ID = "7" });
		Assert.Equal(new[] { 100, 100, 0 }, new[] { data[4], data[11], data[29] });
	}
}

public class ShopTests
{
	[Fact]
	public void Prices_TakeTheSalePercent()
	{
		Scene scene = new Scene();
		scene.springComs.SalePercent = "10";
		scene.billing.InitItemData();

		PurchaseItemTableData item = scene.billing.GetPurchaseItemTableDataUID("fs_gold_2");
		Assert.Same(scene.billing.GetPurchaseItemTableData(E_PurchaseItemType.GoldBuyType_5000), item);
		// With a 10 percent sale, fs_gold_2 costs 550, and GetpercentLast on its gold gives 6050.
		Assert.Equal((550, 6050), (item.PurchaseDollerPrice, scene.billing.GetpercentLast(item.AddGoldCount)));
		Assert.Equal(E_FreeGoldItemType.Vungle, scene.billing.GetFreeItemTableData(E_FreeGoldItemType.Vungle).ItemType);
	}

	[Fact]
	public void BuyingGold_OwnedAtSetUp_Paid_Unpaid()
	{
		Scene scene = new Scene();
		scene.springComs.SalePercent = "10";
		scene.billing.InitItemData();
		// The static client's flag is set directly, and this purchase, made before setup, leaves
		// fs_gold_1 in the inventory for setup to find.
		AndroidInAppPurchaseManager.Client.m_TakesPayment = true;
		AndroidInAppPurchaseManager.Client.Purchase("fs_gold_1");

		scene.billing.InitSettingGoogleBillingDatas();
		Assert.True(scene.billing.IsInited);
		// The fs_gold_1 purchase found at setup is credited as 1100 gold, its 1000 with the 10
		// percent sale.
		Assert.Equal(1100, scene.player.Gold);

		scene.billing.SetPurchaseItemClick(E_PurchaseItemType.GoldBuyType_5000);
		// 1100 plus the 6050 from fs_gold_2 gives 7150, and both gold labels are expected to
		// refresh to it.
		Assert.Equal(7150, scene.player.Gold);
		Assert.Equal("7150", scene.ui.BuyGoldPanelUICom.GoldLabel.text);
		Assert.Equal("7150", scene.ui._PlayingUI.MemBuyItemPanel.GoldLabel.text);

		// Turning payment off again also leaves the flag false for later tests, since the client
		// is shared.
		AndroidInAppPurchaseManager.Client.m_TakesPayment = false;
		string output = Output.Of(() => scene.billing.SetPurchaseItemClick(E_PurchaseItemType.GoldBuyType_1000));
		// An unpaid purchase is logged with response 1 and adds no gold.
		Assert.Contains("[Product Purchase Failed] 1", output);
		Assert.Equal(7150, scene.player.Gold);
		// The paid fs_gold_2 is expected to be consumed once credited, so the inventory no longer
		// owns it.
		Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("fs_gold_2"));
	}

	[Fact]
	public void AnItemNotInTheTable_ShowsTheMessageBox()
	{
		Scene scene = new Scene();
		scene.billing.InitItemData();
		// 9 is not an E_PurchaseItemType member, so no table entry exists and the message box
		// should open.
		scene.billing.SetPurchaseItemClick((E_PurchaseItemType)9);
		Assert.True(scene.modal.MessageBox.activeSelf);
		Assert.Equal(("Error", SmartLocalization.LanguageM.GetTextValue("Purchase Item Null")), (scene.modal.TitleLabel.text, scene.modal.ContentsLabel.text));
	}
}

public class AdTests
{
	[Fact]
	public void ShownAd_IsClosed_GoesHome_AndTheNextIsLoaded()
	{
		Scene scene = new Scene();
		// With m_IsHome set, closing the ad is expected to open the home panel.
		scene.ui.m_IsHome = true;
		scene.ad.gameObject.SendMessage("Start");
		scene.Frame();
		string output = Output.Of(() =>
		{
			scene.ad.ShowInterstitial();
			// The close callback has not run yet, since it waits for the next frame.
			Assert.False(scene.ui.HomePanel.activeSelf);
			scene.Frame();
		});
		Assert.Contains("Facebook ad logged impression.", output);
		Assert.Contains("Facebook See and Reload", output);
		Assert.True(scene.ui.HomePanel.activeSelf);

		// The frame after the close is expected to find the next ad loading.
		scene.Frame();
		Assert.True(scene.ad.IsLoading);
		output = Output.Of(() =>
		{
			scene.ad.ShowInterstitial();
			scene.Frame();
			// Destroying the ad's object is expected to dispose of the ad, which the log shows.
			UnityEngine.Object.Destroy(scene.ad.gameObject);
		});
		Assert.Contains("Interstitial ad shown", output);
		Assert.Contains("Interstitial ad disposed", output);
	}

	[Fact]
	public void ShowBeforeALoad_GoesHomeAtOnce()
	{
		Scene scene = new Scene();
		scene.ui.m_IsHome = true;
		scene.ad.gameObject.SendMessage("Start");
		// No frame has run since Start, so the ad has not loaded, and the show goes home at once.
		scene.ad.ShowInterstitial();
		Assert.True(scene.ui.HomePanel.activeSelf);
	}
}
