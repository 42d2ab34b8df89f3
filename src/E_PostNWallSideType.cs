/// <summary>
/// Values of a mission's PostNWallSide column; the test rows default to None.
/// </summary>
public enum E_PostNWallSideType { None, Left, Right, Both }
