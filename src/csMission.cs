/*
 * Keeps a mission's percent values within 0 to 100: each of four data slots found out of range is
 * logged as a warning with the row's ID, then clamped in place.
 */
using UnityEngine;

public class csMission : MonoBehaviour
{
	// The percent slots of a mission's data: ModeTargetPersent, ModeBonusPersent, ModeBonusVisiblePersent, WallPersent.
	static readonly int[] m_PercentSlots = { 4, 11, 12, 29 };

	/// <summary>
	/// p_data needs at least 30 entries, since slot 29 is read; for example, 130 becomes 100 and -5
	/// becomes 0.
	/// </summary>
	public static void CheckMissionTableData(ref int[] p_data, MissionTable.Row p_row)
	{
		foreach (int slot in m_PercentSlots)
		{
			if (p_data[slot] < 0 || p_data[slot] > 100)
			{
				Debug.LogWarning(string.Format("Mission {0}: percent {1} in slot {2} clamped into 0..100", p_row.ID, p_data[slot], slot));
				p_data[slot] = System.Math.Clamp(p_data[slot], 0, 100);
			}
		}
	}
}
