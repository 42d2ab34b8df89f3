/*
 * Builds, in the editor, one comment string per mission from a CSV mission table.
 * Editor_MisstableDataLoad loads the table and walks it by index, calling Editor_GetMission for
 * each row and handing the resulting int array to the linked UI control to produce the comment.
 * Editor_GetMission parses one row into the shared m_MissionCloneData array, fills the scale,
 * ball-position and language arrays alongside it, and returns that same shared array, so each
 * result is overwritten by the next lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class Editor_MissionData_Com : MonoBehaviour
{
	public TextAsset Editror_csvMission;
	public csUIControl LinkUIControl;	
	[HideInInspector]public MissionTable misTable;
	[HideInInspector]private List<int> MissionScores;
	
	public List< string > MissionCommentStrList= new List<string> ();
	
	/// <summary>
	/// Editor_GetMission assigns indices 0-17, 22-31 and 33 directly, with slot 17 holding the
	/// post/wall side enum value.
	/// </summary>
	protected int[] m_MissionCloneData = new int[34];
	protected string[] m_MissionLang = new string[14];
	protected float[] m_MissionTargetScale = new float[2];
	protected float[] m_MissionBallPosition = new float[4];
	// Use this for initialization
	void Start ()
	{
		
	}

	public void Editor_MisstableDataLoad()
	{
		// Reset to twelve zero entries on every load.
		MissionScores = new List<int>();
		for(int NotAchiveMissionScore = 0 ; NotAchiveMissionScore < 12 ; NotAchiveMissionScore ++)
			MissionScores.Add(0);
		
		misTable = new MissionTable();
		misTable.Load(Editror_csvMission);
		MissionCommentStrList.Clear();
		List<MissionTable.Row> MissionList = misTable.GetRowList();
		int MissionCount = MissionList.Count;
		// Both are overwritten on each iteration, so after the loop they hold the last row's pay
		// values.
		int StagePay = 0, SkillPay = 0;
		string CommentString = string.Empty;
		// The cursor doubles as the mission ID, so row IDs must run 0 to Count-1; with three rows,
		// IDs "0", "1" and "2" are looked up.
		for(int MissionCursor = 0 ; MissionCursor < MissionCount ; MissionCursor++)
		{ 
			m_MissionCloneData = Editor_GetMission(MissionCursor, ref StagePay, ref SkillPay);
			// The comment must be built here, before the next iteration overwrites the shared
			// array it reads.
			CommentString = LinkUIControl.Editor_GetCurrentMissionCommentString(m_MissionCloneData);
			MissionCommentStrList.Add(CommentString);
		}
	}
	
	
	public int[] Editor_GetMission(int LevelID, ref int p_stagepay, ref int p_skillpay)
	{
		// Any non-numeric field makes int.Parse throw a FormatException, and an enum name that
		// does not match exactly makes Enum.Parse throw an ArgumentException.
		MissionTable.Row current = misTable.Find_ID(LevelID.ToString());	
		
		m_MissionCloneData[0] = int.Parse(current.ID);
		m_MissionCloneData[1] = int.Parse(current.ModeIcnNum);
		
		eModeInMission iDModeInMission = (eModeInMission)System.Enum.Parse(typeof(eModeInMission), current.ModeGame);	
		m_MissionCloneData[2] = (int)iDModeInMission;
		
		eColorInMission iDColorInMission = (eColorInMission)System.Enum.Parse(typeof(eColorInMission), current.ModeTarget);
		m_MissionCloneData[3] = (int)iDColorInMission;
		
		m_MissionCloneData[4] = int.Parse(current.ModeTargetPersent);
		m_MissionCloneData[5] = int.Parse(current.ModeTargetSpeed);
		
		m_MissionCloneData[6] = int.Parse(current.ModeTargetMinX);
		m_MissionCloneData[7] = int.Parse(current.ModeTargetMinY);
		m_MissionCloneData[8] = int.Parse(current.ModeTargetMaxX);
		m_MissionCloneData[9] = int.Parse(current.ModeTargetMaxY);
		
		eBonusInMission iDBonusInMission = (eBonusInMission)System.Enum.Parse(typeof(eBonusInMission), current.ModeBonus);
		m_MissionCloneData[10] = (int)iDBonusInMission;
		
		m_MissionCloneData[11] = int.Parse(current.ModeBonusPersent);	
		m_MissionCloneData[12] = int.Parse(current.ModeBonusVisiblePersent);
		m_MissionCloneData[13] = int.Parse(current.ShootCount);
		m_MissionCloneData[14] = int.Parse(current.TimeAttack);
		m_MissionCloneData[15] = int.Parse(current.GoalTargetPathCount);
		
		m_MissionCloneData[16] = int.Parse(current.GoalTargetPathModeNum);
		
		m_MissionCloneData[22] = int.Parse(current.GoalKeeper);	
		m_MissionCloneData[23] = int.Parse(current.InARow);	
		m_MissionCloneData[24] = int.Parse(current.GoalCount);	
		
		m_MissionCloneData[25] = int.Parse(current.Score);
		m_MissionCloneData[26] = int.Parse(current.PointExactly);	
		
		m_MissionCloneData[27] = int.Parse(current.MP);
		m_MissionCloneData[28] = int.Parse(current.XP);
		
		m_MissionCloneData[29] = int.Parse(current.WallPersent);			
		m_MissionCloneData[30] = int.Parse(current.WallCount);	
		m_MissionCloneData[31] = int.Parse(current.WallRandomWidth);	
		
		E_PostNWallSideType iDPostNWallSide = (E_PostNWallSideType)System.Enum.Parse(typeof(E_PostNWallSideType), current.PostNWallSide);
		m_MissionCloneData[17] = (int)iDPostNWallSide;
		
		// 스테이지 획득재화(P2), 스킬연습 획득재화(P3))	
		p_stagepay = int.Parse(current.StagePay);
		
		p_skillpay = int.Parse(current.SkillPay);
		
		m_MissionCloneData[33] = int.Parse(current.AstamuseShootPay);
		
		//미션도중 타겟 사이즈 랜덤(최소, 최대)
		m_MissionTargetScale[0] = float.Parse(current.TargetMinScale);
		m_MissionTargetScale[1] = float.Parse(current.TargetMaxScale);
		
		//미션도중 공 출발위치 랜덤(최소 X좌표, 최대 X좌표, 최소 Z좌표, 최대 Z좌표)
		
		m_MissionBallPosition[0] = float.Parse(current.BallMinX);
		m_MissionBallPosition[1] = float.Parse(current.BallMaxX);
		m_MissionBallPosition[2] = float.Parse(current.BallMinZ);
		m_MissionBallPosition[3] = float.Parse(current.BallMaxZ);
		
		//코멘트 텍스트 - 언어별
		m_MissionLang[0] = current.Languge_Ko;
		m_MissionLang[1] = current.Languge_En;
		m_MissionLang[2] = current.Languge_Ja;
		m_MissionLang[3] = current.Languge_Ch;
		m_MissionLang[4] = current.Languge_Ch_Chs;
		m_MissionLang[5] = current.Languge_Fr;
		m_MissionLang[6] = current.Languge_Ge;
		m_MissionLang[7] = current.Languge_Ru;
		m_MissionLang[8] = current.Languge_Th;
		m_MissionLang[9] = current.Languge_vi;
		m_MissionLang[10] = current.Languge_Ital;
		m_MissionLang[11] = current.Languge_Por;
		m_MissionLang[12] = current.Languge_Spain;
		m_MissionLang[13] = current.Languge_Indonesia;
		
		// Runs only after every field is parsed, so it sees the complete array; because it is
		// passed by ref, it may also replace the array reference.
		csMission.CheckMissionTableData(ref m_MissionCloneData, current);
		
		
		// The field itself is returned, not a copy.
		return m_MissionCloneData;
	}

}
