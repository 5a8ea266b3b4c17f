/*
 * Plain record pairing an item id with a count and a field q.
 */
using UnityEngine;
using LitJson;

public class ItemReward {
	public int itemid;
	public int num;
	public int q = DataMgr.invalidValue; 
}
