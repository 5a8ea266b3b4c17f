using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The gallery from the main city's HUD: the combo-skill list over it, then a hero's page
// with its level-1 stats and skills (a skill's description while its icon is held), and stepping
// to the next hero in the gallery's race order (elf, undead).
public class GalleryTests
{
	[Fact]
	public void GalleryShowsComboSkillsAndAHeroPage()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/galleryBtnGroup/galleryBtnRow/galleryBtn");
			StartTests.RunUntil(l => Gallery.inst != null && Gallery.inst.lightGrid.GetChildList().Count > 0);
			Assert.Equal(3, Gallery.inst.lightGrid.GetChildList().Count); // the light grid holds both races: Orcs 1004 and 2001, Human 1001
			LoginTests.Click("HeroGallery(Clone)/comboSkillBtnGroup/comboSkillBtnRow/comboSkillBtn");
			Assert.Contains("Twin Strike", StartTests.RunUntil(l => l.Contains("Twin Strike")));
			Assert.False(Gallery.inst.gameObject.activeSelf);
			LoginTests.Click("CombSkill(Clone)/closeBtnGroup/closeBtnRow/closeBtn");

			LoginTests.Click("HeroGallery(Clone)/iceGridGroup/iceGridRow/iceGrid/IconPrefabs(Clone)/btnGroup/btnRow/btn");
			Assert.Contains("HP: 1340", StartTests.RunUntil(l => l.Contains("Ranger")));
			GallerySkill arrow = GalleryHeroView.inst.skillGrid.GetComponentsInChildren<GallerySkill>()[0];
			arrow.evtTigg.SendMessage("OnPress", true); // held, its description shows until let go
			Assert.Equal("Arrow\n\nAttack + 17; the target is marked", GalleryHeroView.inst.skillDesc.text);
			arrow.evtTigg.SendMessage("OnPress", false);
			Assert.False(GalleryHeroView.inst.skillDesc.gameObject.activeInHierarchy);
			LoginTests.Click("HeroViewWindow(Clone)/rightBtnGroup/rightBtnRow/rightBtn");
			Assert.DoesNotContain("Ranger", StartTests.RunUntil(l => l.Contains("Warlock")));
		}
		finally { server.Stop(); }
	}
}
