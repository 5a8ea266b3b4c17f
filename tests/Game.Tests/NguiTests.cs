using UnityEngine;
using Xunit;

public class NguiTests
{
	class TabWindow : MonoBehaviour
	{
		public UIButton shown;
		void OnTabChanged(UIButton tab) { shown = tab; }
	}

	static UiTabLabel Tab(GameObject window, string name)
	{
		GameObject go = NGUITools.AddChild(window);
		go.name = name;
		UiTabLabel tab = go.AddComponent<UiTabLabel>();
		tab.thisTab = go.AddComponent<UIButton>();
		tab.tabLabel = NGUITools.AddChild<UILabel>(go);
		tab.target = window;
		return tab;
	}

	// A window's tabs: the start tab opens first; a click makes the clicked tab the only one
	// disabled and lit, and tells the window which tab shows.
	[Fact]
	public void ClickedTabIsTheOneShownAndDisabled()
	{
		PlayerLoop.Reset();
		GameObject root = new GameObject("UI Root");
		TabWindow window = NGUITools.AddChild(root).AddComponent<TabWindow>();
		UiTabLabel heroes = Tab(window.gameObject, "heroes"), pets = Tab(window.gameObject, "pets");
		heroes.tabs = pets.tabs = new[] { heroes, pets };
		heroes.startTab = pets.startTab = heroes.thisTab;
		PlayerLoop.Step();
		Assert.Same(heroes.thisTab, window.shown);

		pets.gameObject.SendMessage("OnClick");

		Assert.Same(pets.thisTab, window.shown);
		Assert.False(pets.thisTab.isEnabled);
		Assert.True(heroes.thisTab.isEnabled);
		Assert.Equal(pets.activeColor, pets.tabLabel.color);
		Assert.Equal(heroes.inactiveColor, heroes.tabLabel.color);
	}

	// Tutorial: any press on the touch area hides the tutorial layer.
	[Fact]
	public void PressOnTheTouchAreaHidesTheTutorialLayer()
	{
		PlayerLoop.Reset();
		GameObject layer = new GameObject("teach");
		TouchTeach teach = layer.AddComponent<TouchTeach>();
		teach.et = NGUITools.AddChild<UIEventTrigger>(layer);
		PlayerLoop.Step();

		teach.et.gameObject.SendMessage("OnPress", true);

		Assert.False(layer.activeSelf);
	}

	// A page of the portal's activity list: a click on a page not in the centre only centres it,
	// a click on the centred page enters it.
	[Fact]
	public void ClickCentresAPageAndASecondClickEntersIt()
	{
		PlayerLoop.Reset();
		GameObject grid = new GameObject("grid");
		UICenterOnChild center = grid.AddComponent<UICenterOnChild>();
		GameObject page = new GameObject("Container2");
		page.transform.parent = grid.transform;
		UICenterScale scale = page.AddComponent<UICenterScale>();
		scale.index = 2;
		int entered = 0;
		scale.enterEvent += i => entered = i;

		page.SendMessage("OnClick");
		Assert.Same(page, center.centeredObject);
		Assert.Equal(0, entered);
		page.SendMessage("OnClick");
		Assert.Equal(2, entered);
	}
}
