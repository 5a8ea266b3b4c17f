/*
 * Shows a window listing the matched player names, waits 2.5 seconds, asks the formation to start
 * the fight, and destroys the window at the end of that frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeiShiPlayerSeach : MonoBehaviour {
	public UILabel[] nameLabels;
	public UiFormation formation;

	public static HeiShiPlayerSeach Create(List<string> names) {


		var script = TalsaRiaMgr.CreateWindow<HeiShiPlayerSeach>("UIs/HeiShiPk/SeachPlayer");
		// Extra names beyond the label count are dropped, and labels without a name keep their
		// prefab text.
		for(int i = 0; i < names.Count && i < script.nameLabels.Length; ++i) {
			script.nameLabels[i].text = names[i];
		}
		return script;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine(goFight());
	}

	IEnumerator goFight() {
		yield return new WaitForSeconds(2.5f);
		formation.GoHeiShiFight();
		StartCoroutine(Close());
	}

	IEnumerator Close() {
		yield return new WaitForEndOfFrame();
		Destroy(gameObject);
	}
}
