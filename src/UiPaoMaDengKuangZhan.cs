using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A marquee: the strings added run one after another from the right edge of a strip width wide
/// to its left edge, speed pixels a second; the label hides while nothing is left.
/// </summary>
public class UiPaoMaDengKuangZhan : MonoBehaviour
{
	public UILabel label;
	public float width = 600f;
	public float speed = 80f;

	private Queue<string> strings = new Queue<string>();
	private bool running = false;

	public void AddString(string s)
	{
		strings.Enqueue(s);
		if (!running)
			Next();
	}

	void Next()
	{
		running = strings.Count > 0;
		label.gameObject.SetActive(running);
		if (running)
		{
			label.text = strings.Dequeue();
			label.transform.localPosition = new Vector3(width / 2f, 0f, 0f);
		}
	}

	void Update()
	{
		if (!running)
			return;
		Vector3 pos = label.transform.localPosition;
		pos.x -= speed * Time.deltaTime;
		label.transform.localPosition = pos;
		if (pos.x < -width / 2f - label.width)
			Next();
	}
}
