/*
 * A selectable button in a login activity list, built from one JSON entry. Create instantiates a
 * prefab cached in a static field under a parent and stores the entry and its index. Start wires
 * the click and fills the title, state text and icon from the entry. A click raises touchEvent
 * with the entry and index, and the owner calls SetBackState to highlight the cell and
 * CheckHongDian to update its red dot.
 */
using System;
using UnityEngine;
using LitJson;

public class LoginActicveSelectBtnCellScript : MonoBehaviour {

	public Color     selectedColor;
	public Color     norColor;
	static private GameObject inst=null;
	public UILabel title;
	public UILabel state;
	public UISprite icon;
	public UISprite suiPian;
	public UISprite backgroup;
	public UIButton btn;
	public GameObject arrows;
	public GameObject hongDian;

	JsonData info;
	int index;
	public event Action<JsonData,int> touchEvent;
	static public LoginActicveSelectBtnCellScript Create(GameObject tag,JsonData info,int index)
	{		
		if (inst == null) {
			inst = TalsaRiaMgr.LoadRes ("UIs/task/GiftBag/LoginActicveSelectBtnCell");
		}

		GameObject oj = (GameObject)GameObject.Instantiate (inst);
		oj.transform.parent = tag.transform;
		oj.transform.localScale = Vector3.one;

		LoginActicveSelectBtnCellScript obj = oj.GetComponent<LoginActicveSelectBtnCellScript> ();
		obj.info = info;
		obj.index = index;
		return obj;
	}

    

    /// <summary>
    /// Shows hongDian as soon as any "dayreward" element has state kelingjiang, and hides it when
    /// "dayreward" is not an array or nothing matches. An element without "state" is logged and
    /// hides the dot, but a later matching element still shows it.
    /// </summary>
    public void CheckHongDian()
    {
		JsonData rewards = info ["dayreward"];
		if (!rewards.IsArray) {
			if(hongDian!=null){
				hongDian.SetActive(false);
			}
			Debug.LogError("Dayreward No Array");
			return;
		}
		for (int i = 0; i < rewards.Count; i++) {
			JsonData reward = rewards [i];
			if(!reward.ContainsKey("state")){
				if(hongDian!=null){
					hongDian.SetActive(false);
				}
				Debug.LogError("state No Find in index = "+i+"  "+reward.ToJson());
				continue;
			}
			LoginActicveSelectCellStateEnum state = (LoginActicveSelectCellStateEnum)(int) reward ["state"];
			if(state==LoginActicveSelectCellStateEnum.kelingjiang){
				if(hongDian!=null){
					hongDian.SetActive(true);
				}
				return;
			}
		}
		if(hongDian!=null){
			hongDian.SetActive(false);
		}
    }

    /// <summary>
    /// Values come from info["activestate"]; any number not listed falls to default, which hides
    /// the state label.
    /// </summary>
    public enum BtnCellState
    {
        already=0,
        running=1,
		forever=-1,
        end=2,
    }
	void RefreshCellState(BtnCellState btnState)
	{
        // ishot is true only when the entry has an "ishot" key holding a nonzero int; running
        // cells then use a different string.
        Func<bool> ishot = () =>
        {
            string key = "ishot";
            if (!info.ContainsKey(key))
                return false;
            bool value = ((int)info[key])!=0? true:false;
            if (value)
            {
                return true;
            }
            return false;
        };
		switch (btnState) {
		case BtnCellState.already:
			state.text=DataMgr.GetString(5316);
			break;
        case BtnCellState.running:
            if (ishot())
            {
                state.text = DataMgr.GetString(5565);
            }
            else
            {
                state.text = DataMgr.GetString(5314);
            }
			break;
		case BtnCellState.forever:
			state.text=DataMgr.GetString(5315);
			break;
        case BtnCellState.end:
			state.text=DataMgr.GetString(5260);
			break;
		default:
			state.gameObject.SetActive(false);
			break;
		}
	}
    /// <summary>
    /// Destroying any cell clears the shared prefab, so the next Create reloads it.
    /// </summary>
    void OnDestroy()
    {
        if (inst != null)
        {
            inst = null;
        }
    }
	void ParseJson ()
	{
		title.text = (string)info ["title"];
		RefreshCellState ((BtnCellState)(int)info ["activestate"]);
		// An int icon of Suipian type uses the sprite named id minus 30000 on the current atlas
		// and shows the suiPian marker; for example, 30105 gives "105". Other ids and string icons
		// get their atlas and sprite from Helper.GetIconSprite.
		if (info ["icon"].IsInt) {
			int id = (int)info ["icon"];
			if((int)DataMgr.GetItemType(id)==(int)ItemType.Suipian){
				icon.spriteName = (id - 30000).ToString ();
				suiPian.gameObject.SetActive (true);
			}else{
				IconData data=Helper.GetIconSprite(id.ToString());
				icon.atlas = data.atlas;
				icon.spriteName = data.name;
				suiPian.gameObject.SetActive (false);
			}
		} else if (info ["icon"].IsString) {
			IconData data=Helper.GetIconSprite((string)info ["icon"]);
			icon.spriteName =data.name;
			icon.atlas = data.atlas;
			suiPian.gameObject.SetActive (false);
		}
	}
	// Use this for initialization
	void Start () 
	{
		EventDelegate.Add (btn.onClick, OnTouchBtn);

		ParseJson ();
	}



	/// <summary>
	/// true applies selectedColor and shows the arrows; false restores norColor and hides them.
	/// </summary>
	public void SetBackState(bool show)
	{
		if (show) {
			backgroup.color =selectedColor;
		}else {
			backgroup.color =norColor;
		}
		arrows.SetActive (show);
	}

	void OnTouchBtn()
	{
		if (touchEvent != null) {
			touchEvent (info,index);
		}
	}
}
