/*
 * Data holder for one effect entry: file name, time, bone and parent.
 */
using UnityEngine;


public class Effect
{
	public string filename;
	public float time;
	public string bone;
	public int parent;
}
