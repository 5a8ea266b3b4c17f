/*
 * Makes each finished one-shot animation return the character to idle, and lets other code attach
 * keyed callbacks at chosen clip times. A callback that returns true is removed after it fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimEvent : MonoBehaviour {
	public Character chara;

	private Dictionary<string, AnimEventCallback> animEvents = new Dictionary<string, AnimEventCallback>();

	public delegate bool AnimEventCallback();

	// Use this for initialization
	void Start () {
		foreach (AnimationState state in animation) {
			if (state.wrapMode == WrapMode.Default) {
				if (state.name != "die") 
					SetAnimationTranslate(state.name, 0f);
			}
		}
	}

	void SetAnimationTranslate(string anim, float fadeLength) {	
		AnimationClip clipIn = animation.GetClip(anim);
		if (clipIn == null) 
			return;
		if (clipIn.wrapMode == WrapMode.Loop) 
			return;
		
		AnimationEvent evt = new AnimationEvent();
		// Start passes a fade of 0, so a 1.2 s clip fires at 1.2 s. A fade of 0.3 would give 0.9
		// s.
		if (clipIn.length > fadeLength) {
			evt.time = clipIn.length - fadeLength ;
		} else {
			evt.time = clipIn.length;
		}
		evt.functionName = "OnAnimTranslate";
		
		clipIn.AddEvent(evt);
	}

	void OnAnimTranslate() {
		chara.Idle ();
	}

	public void AddAnimEvent(string anim, float time, string key, AnimEventCallback evt) {
		AnimationClip clip = animation.GetClip(anim);
		AnimationEvent e = new AnimationEvent();
		e.time = time;
		e.functionName = "OnAnimEvent";
		e.stringParameter = key;
		clip.AddEvent(e);
		
		// A repeated key still adds a clip event but keeps the first callback.
		if (!animEvents.ContainsKey(key)) {
			animEvents.Add(key, evt);
		}
	}

	void OnAnimEvent(string param) {
		// Returning false keeps the callback for the next time the event fires.
		if (animEvents.ContainsKey(param) && animEvents[param]()) {
			animEvents.Remove(param);
		}
	}
}
