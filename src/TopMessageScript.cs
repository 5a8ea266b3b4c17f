using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// The marquee at the top of the screen with the server's public messages. Made when first needed,
/// it follows the player: under Global while the loading scene shows (Change2Global), then, a frame
/// after a scene has loaded, under that scene's marquee position (DelayChangeParent). Outside the
/// game it is destroyed (DestroyInst).
/// </summary>
public class TopMessageScript : MonoBehaviour
{
	public static TopMessageScript inst;

	public UiPaoMaDengKuangZhan paoma;

	private static TopMessageScript Get()
	{
		if (inst == null)
			inst = TalsaRiaMgr.LoadControl("UIs/MainScreen/TopMessage").GetComponent<TopMessageScript>();
		return inst;
	}

	public static void Change2Global()
	{
		Get().SetParent(GameMgr.globalObj.transform);
	}

	public static void DelayChangeParent()
	{
		TopMessageScript top = Get();
		top.StartCoroutine(top.ChangeParent());
	}

	public static void DestroyInst()
	{
		if (inst != null)
			Destroy(inst.gameObject);
		inst = null;
	}

	// The scene's scripts set their marquee positions when they start, a frame after the load. A
	// scene without one keeps the marquee where it is.
	IEnumerator ChangeParent()
	{
		yield return null;
		if (TalsaRiaGongHuiScenceScript.self != null)
			SetParent(TalsaRiaGongHuiScenceScript.self.paomaPos);
		else if (TalsaRiaMainIconscripts.selfScript != null)
			SetParent(TalsaRiaMainIconscripts.selfScript.paomapos.transform);
	}

	void SetParent(Transform parent)
	{
		transform.parent = parent;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
	}

	// The messages also go to the mine war's own marquee while its panel is open.
	public void ReqPubulicPaoMaInfo()
	{
		Message.SendAsyn("getpublicinfo", Helper.GetNewJsonWithPlayerId(), (JsonData json) =>
		{
			if ((int)json["error"] != 0)
				return;
			JsonData info = json["info"];
			for (int i = 0; i < info.Count; i++)
			{
				paoma.AddString((string)info[i]);
				if (MineBattleFightPanelScript.ins != null)
					MineBattleFightPanelScript.ins.AddPublicInfo((string)info[i]);
			}
		});
	}
}
