using UnityEngine;

/// <summary>
/// Another player's hero or pet (a guild mercenary): name, level, fight value, and its equipment,
/// ring and medal, whose tips show that very piece.
/// </summary>
public class LookHeroViewWindow : MonoBehaviour
{
	public UILabel nameLbl;
	public UILabel lvLbl;
	public UILabel fightLbl;
	public UIGrid equipGrid;
	public UIButton closeBtn;

	public Hero hero;

	public static LookHeroViewWindow Create()
	{
		return TalsaRiaMgr.CreateWindow<LookHeroViewWindow>("UIs/ShowRoles/Prefabs/LookHeroView");
	}

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
		nameLbl.text = DataMgr.AddStringColor(hero.QUALITY, hero.NAME);
		lvLbl.text = hero.LV.ToString();
		fightLbl.text = hero.GetFightCapacity(false).ToString();
		foreach (Equip equip in hero.listEquips)
		{
			AddPiece(equip.ItemId).equip = equip;
		}
		foreach (Player.medals piece in new Player.medals[] { hero.ornament, hero.medals })
		{
			if (piece != null)
			{
				AddPiece(piece.id).shiPin = piece;
			}
		}
		equipGrid.repositionNow = true;
	}

	LookHeroEquip AddPiece(int itemId)
	{
		return UiSingleEuip.Create(equipGrid.gameObject, itemId, 1, false).gameObject.AddComponent<LookHeroEquip>();
	}
}
