/*
 * Loads mission rows from CSV text by reflection. Each header cell names a public string field of
 * Row, and each later line fills those fields in column order. Rows keep file order and can be
 * read as the whole list or looked up by ID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mission table, read from CSV text: a header naming Row's fields, then one row per line.
/// </summary>
public class MissionTable
{
	public class Row
	{
		public string ID, ModeIcnNum, ModeGame, ModeTarget, ModeTargetPersent, ModeTargetSpeed;
		public string ModeTargetMinX, ModeTargetMinY, ModeTargetMaxX, ModeTargetMaxY;
		public string ModeBonus, ModeBonusPersent, ModeBonusVisiblePersent, ShootCount, TimeAttack;
		public string GoalTargetPathCount, GoalTargetPathModeNum, GoalKeeper, InARow, GoalCount, Score, PointExactly;
		public string MP, XP, WallPersent, WallCount, WallRandomWidth, PostNWallSide;
		public string StagePay, SkillPay, AstamuseShootPay, TargetMinScale, TargetMaxScale;
		public string BallMinX, BallMaxX, BallMinZ, BallMaxZ;
		public string Languge_Ko, Languge_En, Languge_Ja, Languge_Ch, Languge_Ch_Chs, Languge_Fr, Languge_Ge;
		public string Languge_Ru, Languge_Th, Languge_vi, Languge_Ital, Languge_Por, Languge_Spain, Languge_Indonesia;
	}

	List<Row> m_rows = new List<Row>();

	public void Load(TextAsset p_csv)
	{
		// Clearing first makes a reload replace the rows instead of appending; the mission test
		// loads twice and expects one comment per mission.
		m_rows.Clear();
		string[] lines = p_csv.text.Split('\n');
		// A header cell must match a Row field name exactly, including case, or GetField gives
		// null for that column.
		System.Reflection.FieldInfo[] header = System.Array.ConvertAll(lines[0].TrimEnd('\r').Split(','), typeof(Row).GetField);
		for (int i = 1; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			// Trimming '\r' lets CRLF text parse, and blank lines such as the one after a final
			// newline are skipped.
			if (line.Length == 0)
				continue;
			string[] cells = line.Split(',');
			Row row = new Row();
			// A short line leaves the remaining fields null, and extra cells are ignored. For
			// example, with a 3-column header the line "1,Goal" leaves the third field null.
			for (int c = 0; c < header.Length && c < cells.Length; c++)
				header[c].SetValue(row, cells[c]);
			m_rows.Add(row);
		}
	}

	public List<Row> GetRowList()
	{
		// Returns the live list, so the next Load empties what callers hold.
		return m_rows;
	}

	public Row Find_ID(string p_id)
	{
		// Gives the first row whose ID matches, or null if none does.
		return m_rows.Find(p_row => p_row.ID == p_id);
	}
}
