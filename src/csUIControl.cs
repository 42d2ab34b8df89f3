using UnityEngine;

public class csUIControl : MonoBehaviour
{
	public BuyGoldPanelUICom BuyGoldPanelUICom;
	public csPlayingUI _PlayingUI;
	public GameObject HomePanel;
	public bool m_IsHome;

	public void GoHome()
	{
		HomePanel.SetActive(true);
	}

	// The mode's template names the mission's data slots by index, e.g. "Score {24} goals with {13} shots".
	public string Editor_GetCurrentMissionCommentString(int[] p_data)
	{
		string template = SmartLocalization.LanguageM.GetTextValue("Mission_" + (eModeInMission)p_data[2]);
		return string.Format(template, System.Array.ConvertAll(p_data, p_value => (object)p_value));
	}
}
