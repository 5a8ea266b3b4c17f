/// <summary>
/// A unit's attribute modes, numbered as the extra attributes of rings and medals
/// (Hero.ExtraAttrType).
/// </summary>
public class NfCharacterData
{
	public enum AttributeMode
	{
		AttributeMode_CriticalStrikes = (int)Hero.ExtraAttrType.CRI,
	}
}
