using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects: button and window sounds on its own AudioSource, unit sounds on the unit's
/// source, hero voices on the model. Nothing plays while EnableSound is off; EnableMusic is the
/// switch that GameMusic and the scenes' "music" objects follow. Both start from the settings
/// SystemSetting saves ("openmusic", "opensound").
/// </summary>
public class AudioMgr : MonoBehaviour
{
	private static AudioMgr inst;
	public static AudioMgr Inst
	{
		get
		{
			if (inst == null)
			{
				GameObject go = new GameObject("AudioMgr");
				DontDestroyOnLoad(go);
				inst = go.AddComponent<AudioMgr>();
			}
			return inst;
		}
	}

	public bool EnableMusic;
	public bool EnableSound;

	private AudioSource source;
	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	void Awake()
	{
		EnableMusic = PlayerPrefs.GetInt("openmusic", 1) == 1;
		EnableSound = PlayerPrefs.GetInt("opensound", 1) == 1;
		source = gameObject.AddComponent<AudioSource>();
	}

	// Clips come from Resources/Sound and are kept until Clear.
	AudioClip GetClip(string name)
	{
		AudioClip clip;
		if (!clips.TryGetValue(name, out clip))
		{
			clip = Resources.Load("Sound/" + name) as AudioClip;
			clips[name] = clip;
		}
		return clip;
	}

	public void PlaySound(AudioSource audio, string filename)
	{
		if (!EnableSound || audio == null)
			return;
		audio.clip = GetClip(filename);
		audio.Play();
	}

	public void PlayUISound(string name)
	{
		PlaySound(source, name);
	}

	public void PlayBtnSound()
	{
		PlayUISound("button");
	}

	// The hero's voice plays on its model, so it stops when the model goes.
	public void PlayHeroSound(GameObject model, int heroId)
	{
		if (model == null)
			return;
		AudioSource audio = model.GetComponent<AudioSource>();
		if (audio == null)
			audio = model.AddComponent<AudioSource>();
		PlaySound(audio, "Hero/" + heroId);
	}

	// Stops the effects and drops the clips loaded so far (a fight's sounds).
	public void Clear()
	{
		source.Stop();
		clips.Clear();
	}
}
