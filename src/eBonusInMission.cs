/// <summary>
/// Bonus kinds; the test rows default ModeBonus to None.
/// </summary>
public enum eBonusInMission { None, Gold, Time }
