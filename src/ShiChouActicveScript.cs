/*
 * Popup that shows a reward's hero model and offers two buttons. Each button opens a game system
 * through Helper.OpenSystem and destroys the win object. Disabling the component destroys the
 * model.
 */
using UnityEngine;
using LitJson;

public class ShiChouActicveScript : MonoBehaviour {

	public UIButton goJiTanBtn;
	public UIButton goFuHuaBtn;
	public UILabel title ;
	public GameObject win ;
	GameObject heroObj;

	public void Set(JsonData reward)
	{
		// The hero id is the reward's itemid minus 30000; for example, 30012 gives hero 12. No
		// model is built when DataMgr returns null.
		int id = (int)reward["itemid"] - 30000;


		HeroData hero = DataMgr.GetHero (id);
		if(hero != null) CreateModel (hero);
	}

	// Use this for initialization
	void Start () {
		EventDelegate.Add(goJiTanBtn.onClick, OnGoJiTan);
		EventDelegate.Add(goFuHuaBtn.onClick, OnGoFuHua);
	}
	
	void OnDisable () {
		DestroyModel ();
	}

	void OnGoJiTan()
	{
		Helper.OpenSystem(OpenUI.altar);
		Destroy (win);
	}

	void OnGoFuHua()
	{
		Helper.OpenSystem(OpenUI.Cote);
		Destroy (win);
	}

	/// <summary>
	/// Scales the model uniformly by BagScale, places it at the world origin, and moves it onto the
	/// ViewPort layer with the hero's texture.
	/// </summary>
	void CreateModel (HeroData heroJsd)
	{
		heroObj = DataMgr.InstantiateCharacter(heroJsd.Model);
		heroObj.animation.Play("idle");
		float scale = heroJsd.BagScale;
		
		heroObj.transform.localScale = new Vector3(scale, scale, scale);
		heroObj.transform.position = Vector3.zero;
		Helper.SetLayer(heroObj, "ViewPort");
		Helper.ChangeTexture(heroObj, heroJsd.Tex);
		heroObj.animation.Play("idle");
	}
	
	void DestroyModel ()
	{
		// Clearing the reference lets a later disable skip the destroy.
		if(heroObj != null)
		{
			Destroy(heroObj);
			heroObj = null;
		}
	}
}
