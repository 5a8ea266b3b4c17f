using UnityEngine;

public class CgSound : MonoBehaviour {
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		// Plays the clip once, when the component first starts.
		NGUITools.PlaySound(clip);
	}
}
