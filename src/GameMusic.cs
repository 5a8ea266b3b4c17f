using UnityEngine;

/// <summary>
/// The background music: one looping AudioSource kept across scenes. It plays only while
/// AudioMgr.Inst.EnableMusic is on.
/// </summary>
public class GameMusic
{
	private static AudioSource source;
	private static AudioSource Source
	{
		get
		{
			if (source == null)
			{
				GameObject go = new GameObject("GameMusic");
				Object.DontDestroyOnLoad(go);
				source = go.AddComponent<AudioSource>();
				source.loop = true;
			}
			return source;
		}
	}

	public static float volume
	{
		get { return Source.volume; }
		set { Source.volume = value; }
	}

	// Starts the named music (Resources/Music) at full volume.
	public static void Play(string music)
	{
		Source.clip = Resources.Load("Music/" + music) as AudioClip;
		Source.volume = 1f;
		Play();
	}

	public static void Play()
	{
		if (AudioMgr.Inst.EnableMusic)
			Source.Play();
	}

	public static void Pause()
	{
		Source.Pause();
	}
}
