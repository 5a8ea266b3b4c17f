/// <summary>
/// An icon sprite: the atlas it is in and its name.
/// </summary>
public class IconData
{
	public UIAtlas atlas;
	public string name;
}
