/// <summary>
/// Base of the config table lists (AboutvipDataList, SkillDataList, ...). Each list holds its rows
/// in datas and loads them itself: Load(JsonData[]) from the JSON rows, LoadByBuff(byte[]) from the
/// bytes its Save(BinaryWriter) writes (an int32 count, then the rows in field order).
/// </summary>
public class DataList
{
}
