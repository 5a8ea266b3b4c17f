using UnityEngine;

/// <summary>
/// On another player's piece of equipment (equip) or ring/medal (shiPin): pressing it shows the
/// tip of that very piece, letting go closes it.
/// </summary>
public class LookHeroEquip : MonoBehaviour
{
	public Equip equip;
	public Player.medals shiPin;

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			Tip.Create(equip != null ? equip.ItemId : shiPin.id, Tip.TipType.ShowOtherHeroEquit, gameObject);
		}
		else
		{
			Tip.Close();
		}
	}
}
