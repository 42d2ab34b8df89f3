/// <summary>
/// None comes first, so default(eColorInMission) is None.
/// </summary>
public enum eColorInMission { None, Red, Blue, Yellow }
