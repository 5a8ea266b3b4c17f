/*
 * Item entry pairing an id with a count; the default constructor sets both to zero, and both stay
 * freely settable.
 */
using UnityEngine;

/// <summary>
/// 道具类
/// </summary>
public class Props
{
	private int id;
	private int num;

	public Props()
    {
		id = 0;
		num = 0;
    }

	public Props(int id, int num)
    {
		this.id = id;
		this.num = num;
    }

	public int ID
    {
		get { return id; }
		set { id = value; }
    }

	public int NUM
    {
		get { return num; }
		set { num = value; }
    }
}
