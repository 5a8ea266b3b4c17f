/*
 * Shows the guild's member list for choosing fighters and keeps a running count of selected
 * members. Create opens the window and stores the server JSON. Start wires the buttons and builds
 * the panel, and the public RefeshPanel rebuilds it from a new reply. Each cell reports toggles
 * through upDataFightNumEvent, which adjusts totalCount without recounting the JSON.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGHFightSelectScript : MonoBehaviour
{
    public UISprite gIcon;
	public UILabel selectedNum;
	public UILabel maxNum;
	public UILabel model;
    public UIButton fightBtn;
    public UIButton closeBtn;
    public UIGrid grid;
    public UIScrollView scrollview;
    private JsonData _json;
	
	 
	int totalCount;
	public static TalsaRiaGHFightSelectScript Create(JsonData json)
	{
		TalsaRiaGHFightSelectScript comWindow = TalsaRiaMgr.CreateWindow<TalsaRiaGHFightSelectScript>("UIs/gonghui/gongHuiBattle/GHFightSelect");
		comWindow._json = json;
		return comWindow;
    } 
    void Start()
    {
        EventDelegate.Add(fightBtn.onClick, FightEvent);
          EventDelegate.Add(closeBtn.onClick, CloseEvent);
        RefeshPanel();
    }

	void AddCell()
    {
        DeleteCell();
        // Cells are built only when guildmember is a JSON array; otherwise the grid stays empty.
        if (_json["guildmember"].IsArray)
        {
            int num = _json["guildmember"].Count;
            for (int i = 0; i < num; i++)
            {
                NfUigonghuiFightCell cell = NfUigonghuiFightCell.Create(grid.gameObject, _json["guildmember"][i], i);
    
                cell.upDataFightNumEvent += delegate(int _num)
                {
                    UpDateFightTotalNum(_num);
                };
            }
            scrollview.ResetPosition();
            grid.repositionNow = true;
        }
    }

    void DeleteCell()
    {
        // Old cells are removed with DestroyImmediate so they are gone before the new ones are
        // added to the grid in the same frame.
        NfUigonghuiFightCell[] cells = grid.gameObject.GetComponentsInChildren<NfUigonghuiFightCell>();
        foreach (NfUigonghuiFightCell cell in cells)
        {
            DestroyImmediate(cell.gameObject);
        }

    }

	void Init()
	{
		int maxchoosenum = (int)_json["maxchoosenum"];
		gIcon.spriteName = _json["guildicon"].ToString();
		maxNum.text = string.Format(DataMgr.GetString(-2172),maxchoosenum);
		model.text = string.Format(DataMgr.GetString(-2173),maxchoosenum,maxchoosenum);
		// The count of members whose fightstate is 1 becomes the starting value for the toggle
		// updates.
		totalCount = CaculateSelectNum();
		selectedNum.text = totalCount.ToString();
	}

	/// <summary>
	/// 计算已经选中的个数
	/// </summary>
	/// <returns></returns>
	int CaculateSelectNum()
	{
		int num=0;
		for(int i=0;i<_json["guildmember"].Count;i++)
		{
			if((int)_json["guildmember"][i]["fightstate"]==1)
			{
				num++;
			}
		}
		return num;
	}

    void SearchEvent()
    {

    }

    void FightEvent()
    {
		TalsaRiaGHBattleMatchCompetitionScript.Create();
    }

    void CloseEvent()
    {
        Destroy(gameObject);
    }

	void UpDateFightTotalNum(int num)
	{
		// A cell reporting 0 takes one off the count and any other value adds one; e.g. 3 selected
		// and a report of 1 shows 4.
		if(num==0)
		{
			totalCount--;
		}
		else
		{
			totalCount++;
		}
		selectedNum.text=totalCount.ToString();
	}
	 
	   
	void RefeshPanel()
	{
		AddCell();
		Init();
        CaculateSelectNum();
	}

    public void RefeshPanel(JsonData json)
    {
        _json = json;
        AddCell();
        Init();
        CaculateSelectNum();
    }
}
