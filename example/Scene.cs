/*
 * Builds the game's objects by hand and links them through fields, as the editor would. Each
 * AddComponent runs Awake at once, and for Singleton_Mono types Awake sets the static instance.
 * Every new Scene therefore takes over the singletons of the one before, which the tests rely on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the game's scene would hold, wired as the editor would wire them.
/// </summary>
public class Scene
{
	public csUIControl ui;
	public PlayerDataManager player;
	public SpringComsManager springComs;
	public ModalTopCanvas modal;
	public FingerSoccerGooglaBillingManager billing;
	public FaceBookAdManager ad;
	public Editor_MissionData_Com missionData;

	public Scene()
	{
		// The Scene keeps the same csUIControl that csStatic.ui points to, so both paths reach one
		// UI.
		csStatic statics = new GameObject("csStatic").AddComponent<csStatic>();
		ui = statics.ui = new GameObject("UI").AddComponent<csUIControl>();
		ui.HomePanel = new GameObject("HomePanel");
		// The panel starts inactive, so activeSelf turning true shows that something opened it.
		ui.HomePanel.SetActive(false);
		ui.BuyGoldPanelUICom = new GameObject("BuyGoldPanel").AddComponent<BuyGoldPanelUICom>();
		ui.BuyGoldPanelUICom.GoldLabel = new GameObject("GoldLabel").AddComponent<Text>();
		ui._PlayingUI = new GameObject("PlayingUI").AddComponent<csPlayingUI>();
		ui._PlayingUI.MemBuyItemPanel = new GameObject("BuyItemPanel").AddComponent<BuyItemPanel>();
		ui._PlayingUI.MemBuyItemPanel.GoldLabel = new GameObject("GoldLabel").AddComponent<Text>();

		player = new GameObject("PlayerDataManager").AddComponent<PlayerDataManager>();
		springComs = new GameObject("SpringComsManager").AddComponent<SpringComsManager>();
		modal = new GameObject("ModalTopCanvas").AddComponent<ModalTopCanvas>();
		modal.MessageBox = new GameObject("MessageBox");
		// The box starts hidden; only OKBGMessageBoxShow activates it.
		modal.MessageBox.SetActive(false);
		modal.TitleLabel = new GameObject("Title").AddComponent<Text>();
		modal.ContentsLabel = new GameObject("Contents").AddComponent<Text>();

		billing = new GameObject("Billing").AddComponent<FingerSoccerGooglaBillingManager>();
		ad = new GameObject("FaceBookAdManager").AddComponent<FaceBookAdManager>();
		missionData = new GameObject("Editor_MissionData").AddComponent<Editor_MissionData_Com>();
		// The mission component gets the scene's own csUIControl rather than a new one.
		missionData.LinkUIControl = ui;
	}

	/// <summary>
	/// A frame sends Update only to components on the ad's object; nothing else in the scene is
	/// updated.
	/// </summary>
	public void Frame()
	{
		ad.gameObject.SendMessage("Update");
	}
}
