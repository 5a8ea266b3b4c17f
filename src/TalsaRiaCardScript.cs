/*
 * Shows an item card. InitData marks eggs or fragments with a frame by item type and sets the
 * icon. It takes the quality frame from the item table when q equals DataMgr.invalidValue, and
 * otherwise from q.
 */
using UnityEngine;

using Logic;


public class TalsaRiaCardScript : MonoBehaviour
{
	public GameObject suiPian;
	public GameObject eggKua;
	public UISprite Icon;
	public UISprite qualityKua;

	void Start ()
	{
	}

	public void InitData (int id, int q)
	{

		// Both frames are hidden first, so a reused card never keeps the previous item's marker.
		suiPian.SetActive (false);
		eggKua.SetActive (false);
		switch (DataMgr.GetItemType (id)) {
		case ItemType.Egg:
			eggKua.SetActive (true);
			break;
		case ItemType.SuiPian:
			suiPian.SetActive (true);
			break;
		default:
			break;
		}
		
		IconData iconSprite = Helper.GetIconSprite (DataMgr.GetIcon (id));
		this.Icon.atlas = iconSprite.atlas;
		this.Icon.spriteName = iconSprite.name;
		
		//Q级
		if (q == DataMgr.invalidValue) {
			qualityKua.spriteName = DataMgr.GetQuality (id);
		} else {
		
			qualityKua.spriteName = DataMgr.GetQualityIconNameByQ (q);
		}
	}
}
