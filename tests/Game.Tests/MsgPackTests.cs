using LitJson;
using MsgPack.Serialization;
using Xunit;

public class MsgPackTests
{
	// Message.PackSendParam packs with JsonDataSerializer registered in a new context; the reply is
	// read back through MyMsgPacker, as Message.HandlePostData reads it.
	static byte[] Pack(JsonData tree)
	{
		SerializationContext context = new SerializationContext();
		context.Serializers.RegisterOverride(new JsonDataSerializer(context));
		return MessagePackSerializer.Get<JsonData>(context).PackSingleObject(tree);
	}

	[Fact]
	public void TreeComesBackThroughMyMsgPacker()
	{
		JsonData tree = JsonMapper.ToObject("{\"func\":\"getnotice\",\"gameid\":1,\"neg\":-300,\"big\":5000000000,\"rate\":1.5,\"ok\":true," +
			"\"m\":{\"list\":[1,2.5,\"y\",false,{\"z\":70000}],\"empty\":{}},\"none\":[]}");
		JsonData back = new MyMsgPacker(Pack(tree)).Get<JsonData>();
		// The packer writes a long as a double, so it comes back as a double of the same value.
		Assert.True(back["big"].IsDouble);
		Assert.Equal(5000000000.0, (double)back["big"]);
		back["big"] = 5000000000L;
		Assert.True(back["m"]["list"][4]["z"].IsInt);
		Assert.Equal(tree.ToJson(), back.ToJson());
	}

	[Fact]
	public void ReplyWhoseRootIsNotAMapGivesNull()
	{
		Assert.Null(new MyMsgPacker(new byte[] { 0x91, 0x01 }).Get<JsonData>()); // [1]
		Assert.Null(new MyMsgPacker(new byte[] { 0x80 }).Get<JsonData>()); // {}
	}
}
