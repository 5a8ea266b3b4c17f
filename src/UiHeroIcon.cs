/*
 * Shows a hero's icon and quality frame, both sprite names taken from heroId, on Start.
 */
using UnityEngine;

public class UiHeroIcon : MonoBehaviour {

	public UISprite qua;
	public UISprite icon;

	[HideInInspector]
	public int heroId;

	public void Refresh(){
		icon.spriteName = heroId.ToString();
		qua.spriteName = DataMgr.GetQuality(heroId);
	}
	void Start () {
		Refresh ();
	}
}
