/// <summary>
/// A hero's main attribute (DataMgr.GetHeroAttrubute), also the main attribute type of a medal.
/// Values above None come from the tables.
/// </summary>
public enum AttributeType
{
    None = 0,
}
