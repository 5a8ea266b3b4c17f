using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 21: the gallery from the main city's HUD: the combo-skill list over it, then a hero's page
// with its level-1 stats, and stepping to the next hero in the gallery's race order (elf, undead).
public class GalleryTests
{
	[Fact]
	public void GalleryShowsComboSkillsAndAHeroPage()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/galleryBtn");
			LoginTests.Click("HeroGallery(Clone)/comboSkillBtn");
			Assert.Contains("Twin Strike", StartTests.RunUntil(l => l.Contains("Twin Strike")));
			Assert.False(Gallery.inst.gameObject.activeSelf);
			LoginTests.Click("CombSkill(Clone)/closeBtn");

			LoginTests.Click("HeroGallery(Clone)/iceGrid/IconPrefabs(Clone)/btn");
			Assert.Contains("HP: 1340", StartTests.RunUntil(l => l.Contains("Ranger")));
			LoginTests.Click("HeroViewWindow(Clone)/rightBtn");
			Assert.DoesNotContain("Ranger", StartTests.RunUntil(l => l.Contains("Warlock")));
		}
		finally { server.Stop(); }
	}
}
