/*
 * Checks that AboutvipDataList rows read from a JSON array match field by field the rows
 * LoadByBuff reads back from the bytes Save writes, and that bytes cut short throw. FromJson feeds
 * each JSON row to Load, and Saved captures Save's output in memory, so each test can build one
 * list from the other.
 */
using System.IO;
using System.Reflection;
using LitJson;
using Xunit;

// The engine stand-in keeps its scene and settings in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConfigTableTests
{
	/// <summary>
	/// Two rows whose buy prices are JSON arrays held as strings, so the round trip must keep them
	/// as text; the second row's powerLimit 130 and buyPower "[40,90]" are checked below.
	/// </summary>
	const string Rows = "[{\"vip\":1,\"powerLimit\":120,\"buyPower\":\"[50,100]\",\"arenaLimit\":5,\"buyArena\":\"[20]\",\"robLimit\":3,\"buyRob\":\"[10]\",\"resetPve\":1,\"buyResetPve\":\"[30]\",\"resetfuben\":2,\"buyResetfuben\":\"[40]\",\"pveTimes\":4,\"resetskp\":6,\"buyskp\":\"[5]\",\"resetJJC\":7,\"buyResetJJC\":\"[60]\"},"
		+ "{\"vip\":2,\"powerLimit\":130,\"buyPower\":\"[40,90]\",\"arenaLimit\":6,\"buyArena\":\"[15]\",\"robLimit\":4,\"buyRob\":\"[8]\",\"resetPve\":2,\"buyResetPve\":\"[25]\",\"resetfuben\":3,\"buyResetfuben\":\"[35]\",\"pveTimes\":5,\"resetskp\":7,\"buyskp\":\"[4]\",\"resetJJC\":8,\"buyResetJJC\":\"[55]\"}]";

	static AboutvipDataList FromJson()
	{
		JsonData rows = JsonMapper.ToObject(Rows);
		JsonData[] items = new JsonData[rows.Count];
		for (int i = 0; i < items.Length; i++) items[i] = rows[i];
		AboutvipDataList list = new AboutvipDataList();
		list.Load(items);
		return list;
	}

	static byte[] Saved(AboutvipDataList list)
	{
		MemoryStream ms = new MemoryStream();
		list.Save(new BinaryWriter(ms));
		return ms.ToArray();
	}

	[Fact]
	public void RowsLoadTheSameFromJsonAndFromSavedBytes()
	{
		AboutvipDataList json = FromJson();
		AboutvipDataList buff = new AboutvipDataList();
		buff.LoadByBuff(Saved(json));

		Assert.Equal(2, buff.datas.Length);
		Assert.Equal(130, json.datas[1].powerLimit);
		Assert.Equal("[40,90]", json.datas[1].buyPower);
		// Reflection compares every public field, so a field that Save and LoadByBuff disagree on
		// shows up as a mismatch.
		for (int i = 0; i < json.datas.Length; i++)
			foreach (FieldInfo f in typeof(AboutvipData).GetFields())
				Assert.Equal(f.GetValue(json.datas[i]), f.GetValue(buff.datas[i]));
	}

	[Fact]
	public void BytesShorterThanTheirCountThrow()
	{
		byte[] bytes = Saved(FromJson());
		// Dropping the last three bytes leaves the final value incomplete, so the read runs past
		// the end of the stream.
		Assert.Throws<EndOfStreamException>(() => new AboutvipDataList().LoadByBuff(bytes[..(bytes.Length - 3)]));
	}
}
