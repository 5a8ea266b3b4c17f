/*
 * Each time its object is enabled, waits delay seconds, stops the clip a TeachSound started
 * earlier and plays clip. The new source is kept in the shared static, so a later TeachSound stops
 * this one.
 */
using UnityEngine;
using System.Collections;

public class TeachSound : MonoBehaviour
{

	public static AudioSource audioSource;

	public AudioClip clip;

	public float delay;

	void OnEnable()
	{
		StartCoroutine(Play());
	}

	void OnDisable()
	{
	}

	IEnumerator Play()
	{
		yield return new WaitForSeconds(delay);
		if (TeachSound.audioSource != null)
		{
			TeachSound.audioSource.Stop();
		}
		TeachSound.audioSource = NGUITools.PlaySound(clip);
	}
}
