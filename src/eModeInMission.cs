/// <summary>
/// Mission modes; "Mission_" plus the mode name keys the comment template.
/// </summary>
public enum eModeInMission { Goal, TimeAttack, Score, PointExactly, InARow }
