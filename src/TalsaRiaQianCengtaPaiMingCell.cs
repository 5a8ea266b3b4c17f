/*
 * One row of a ranking list. Create and CreateHeiShiCell instantiate one of two prefabs under a
 * parent and attach the row's JSON. Refresh(type) then fills the labels, either with fixed strings
 * for title rows or with fields from that JSON. Each prefab is loaded only on first use.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaQianCengtaPaiMingCell : MonoBehaviour
{
	public UILabel guildName;
	public UILabel guildMasterName;
	public UILabel mapName;
	public UILabel star;
	public UILabel paiMing;

	public enum TalsaRiaQianCengtaPaiMingCellType
	{
		Title,
		Self,
		Cell,
		HeiShiTitle,
		HeiShiSelf,
		HeiShCell,
		xdzCell,
	}
	private TalsaRiaQianCengtaPaiMingCellType type;

	private JsonData info;

	/// <summary>
	/// Each prefab is loaded once and shared by every cell. Create reuses cellObj and
	/// CreateHeiShiCell reuses heiShiCellObj.
	/// </summary>
	static GameObject cellObj = null;
	static GameObject heiShiCellObj = null;
	/// <summary>
	/// Destroying any single cell clears both cached prefabs, so the next creation loads them
	/// again.
	/// </summary>
	void OnDestroy()
	{
		if(cellObj)
		{
			cellObj = null;
		}
		heiShiCellObj = null;
	}
	/// <summary>
	/// Helper to create a rank cell
	/// 黑市排名
	/// </summary>
	public static TalsaRiaQianCengtaPaiMingCell CreateHeiShiCell(GameObject tag,JsonData info)
	{
		// A null parent returns null without loading the prefab.
		if (tag == null)
		{
			return null;
		}
		TalsaRiaQianCengtaPaiMingCell ret = null;
		if (heiShiCellObj == null)
		{
			heiShiCellObj = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/BMpkPaiMingCell");
		}
		
		GameObject go = NGUITools.AddChild(tag, heiShiCellObj);
		if (go != null)
		{
			ret = go.GetComponent<TalsaRiaQianCengtaPaiMingCell>();
			// Only stores the data; the labels stay unfilled until Refresh is called.
			ret.info = info;
		}
		return ret;
	}
	/// <summary>
	/// Helper to create a rank cell
	/// </summary>
	public static TalsaRiaQianCengtaPaiMingCell Create(GameObject tag, JsonData info)
	{
		if (tag == null)
		{
			return null;
		}
		TalsaRiaQianCengtaPaiMingCell ret = null;
		if (cellObj == null)
		{
			cellObj = TalsaRiaMgr.LoadRes("UIs/Arena/Prefabs/QianCengTaPaiMingCell");
		}
		
		GameObject go = NGUITools.AddChild(tag, cellObj);
		if (go != null)
		{
			ret = go.GetComponent<TalsaRiaQianCengtaPaiMingCell>();
			ret.info = info;
		}
		return ret;
	}
	
	/// <summary>
	/// Initialize rank using the specified info
	/// </summary>
	public void Refresh(JsonData info, TalsaRiaQianCengtaPaiMingCellType type)
	{
		this.info = info;
		Refresh(type);
	}
	
	/// <summary>
	/// Initialize rank using the specified type.
	/// </summary>
	public void Refresh(TalsaRiaQianCengtaPaiMingCellType type)
	{
		this.type = type;
		switch (this.type)
		{
		// HeiShi rows put the win count in mapName, hp in star and the rank in paiMing.
		case TalsaRiaQianCengtaPaiMingCellType.HeiShiSelf:
		case TalsaRiaQianCengtaPaiMingCellType.HeiShCell:
            guildName.text = (string)info["name"];
            mapName.text = ((int)info["wintimes"]).ToString();
            star.text = ((int)info["hp"]).ToString();
            paiMing.text = ((int)info["rank"]).ToString();
			break;
		case TalsaRiaQianCengtaPaiMingCellType.HeiShiTitle:
            guildName.text = DataMgr.GetString(5113);
            mapName.text = DataMgr.GetString(5441);
            star.text = DataMgr.GetString(5442);
            paiMing.text = DataMgr.GetString(5116);
			break;
		case TalsaRiaQianCengtaPaiMingCellType.Self:
		case TalsaRiaQianCengtaPaiMingCellType.Cell:
			int lv = (int)info["level"];
			// Level 0 shows string 5149 in the name label and blanks every other label.
			if (lv == 0)
			{
				guildName.text = DataMgr.GetString(5149);
				// guildMasterName is null-checked wherever it is used, so a prefab may leave it
				// unassigned; the other labels are not checked.
				if (guildMasterName != null)
				{
					guildMasterName.text = string.Empty;
				}
				mapName.text = string.Empty;
				star.text = string.Empty;
				paiMing.text = string.Empty;
			}
			else
			{
				guildName.text = (string)info["guildname"];
				if (guildMasterName != null)
				{
					guildMasterName.text = (string)info["name"];
				}
				// The level number is shown as the name of its GetGHLevel entry.
				mapName.text = DataMgr.GetGHLevel((int)info["level"]).name;
				star.text = ((int)info["allstar"]).ToString();
				paiMing.text = ((int)info["rank"]).ToString();
			}
			break;
		case TalsaRiaQianCengtaPaiMingCellType.Title:
			guildName.text = DataMgr.GetString(5112);
			if (guildMasterName != null)
			{
				guildMasterName.text = DataMgr.GetString(5113);
			}
			mapName.text = DataMgr.GetString(5114);
			star.text = DataMgr.GetString(5115);
			paiMing.text = DataMgr.GetString(5116);
			break;
        case TalsaRiaQianCengtaPaiMingCellType.xdzCell:
            guildName.text = (string)info["guildname"];
            // xdzCell rows put the master name in both guildMasterName and mapName, and the score
            // in star.
            if (guildMasterName != null) guildMasterName.text = (string)info["mastername"];
            mapName.text = (string)info["mastername"];
            star.text = ((int)info["score"]).ToString();
            paiMing.text = ((int)info["rank"]).ToString();
            break;
		}
	}
	
	
	// Use this for initialization
	void Start (){
	
	}
}
