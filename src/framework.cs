/*
 * Converts LitJson JsonData trees to and from MessagePack bytes. JsonDataSerializer packs a
 * JsonData as a map, recursing through PackMap, PackList and PackValue. It unpacks a root map by
 * reading each value whole as a MessagePackObject and rebuilding JsonData through ReadMap,
 * ReadList and ReadValues. MyMsgPacker wraps a byte buffer and either deserializes it into a type
 * with this serializer registered or returns the raw unpacked object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

using ICSharpCode.SharpZipLib.GZip;

using MsgPack;


public class JsonDataSerializer:MsgPack.Serialization.MessagePackSerializer<JsonData> 
{
	public JsonDataSerializer( MsgPack.Serialization.SerializationContext ownerContext ):base( ownerContext ){}

	/// <summary>
	/// The root is always written as a map, so objectTree is expected to be a JSON object.
	/// </summary>
	protected override void PackToCore( Packer packer, JsonData objectTree )
	{
		PackMap(packer,objectTree);
	}
	
	private void PackValue(MsgPack.Packer packer,JsonData v){
		JsonType jst = v.GetJsonType();
		switch(jst){
		case JsonType.Int:
		{
				packer.Pack((int)v);
				break;
			}
		case JsonType.String:
			{
				packer.Pack((string)v);
				break;
			}
		case JsonType.Boolean:
			{
				packer.Pack((bool)v);
				break;
			}
		case JsonType.Long:
			{
				// Longs are packed as doubles, so they come back as Double rather than Int64 when
				// unpacked.
				packer.Pack((double)(long)v);
				break;
			}
		case JsonType.Double:
			{
				packer.Pack((double)v);
				break;
			}
		case JsonType.Object:
			{
				PackMap(packer,v);
				break;
			}
		case JsonType.Array:
			{
				PackList(packer,v);
				break;
			}
		}
	}
	private void PackList( MsgPack.Packer packer, JsonData objectTree )
	{
		packer.PackArrayHeader( objectTree.Count );
		for(int i=0;i<objectTree.Count;i++){
			PackValue(packer,objectTree[i]);
		}
	}
	/// <summary>
	/// Writes a header from Count, then one key and one value per entry. Object and Array values
	/// recurse directly, and the rest go through PackValue.
	/// </summary>
	private void PackMap( MsgPack.Packer packer, JsonData objectTree )
	{
		packer.PackMapHeader( objectTree.Count );
		
		foreach( KeyValuePair<string, JsonData> kv in objectTree )
		{
			packer.Pack(kv.Key);
			JsonData v = kv.Value;
			switch(v.GetJsonType()){
			case JsonType.Object:
				PackMap(packer,v);
				break;
			case JsonType.Array:
				PackList(packer,v);
				break;
			default:
				PackValue(packer,v);
				break;
			}
		}
	}



	/// <exception cref="System.Runtime.Serialization.SerializationException">
	/// The unpacked value cannot be deserialized as expected type.
	/// </exception>
	protected override JsonData UnpackFromCore( MsgPack.Unpacker unpacker )
	{
		// Only a map with at least one entry produces JsonData; an empty map or any other root
		// yields null.
		if( unpacker.IsMapHeader && MsgPack.Serialization.UnpackHelpers.GetItemsCount( unpacker ) > 0 )
		{
			JsonData jsd = new JsonData();
			UnpackMap(unpacker,jsd);
			return jsd;
		}

		return null;
	}
	
	/// <summary>
	/// Reads keys until ReadString fails, and reads each value whole as a MessagePackObject before
	/// converting it. Int32 is tested before Int64 so that values fitting 32 bits come back as int.
	/// Values of no listed type, such as nil, become an empty JsonData here.
	/// </summary>
	private void UnpackMap(MsgPack.Unpacker unpacker,JsonData jsd){
		while( true )
		{
			string key;
			if( !unpacker.ReadString( out key ) )
			{
				break;
			}
			MessagePackObject v = unpacker.ReadItemData();
			if(v.IsMap){
				JsonData jsd2 = new JsonData();
				jsd2.SetJsonType(JsonType.Object);
				ReadMap(jsd2,v.AsDictionary());
				jsd[key] = jsd2;
			}else if(v.IsArray){
				JsonData jsd2 = new JsonData();
				jsd2.SetJsonType(JsonType.Array);
				ReadList(jsd2,v.AsList());
				jsd[key] =jsd2;
			}else if( v.IsTypeOf<Int32>()==true) {
				jsd[key] = (int)v.AsInt32();
			}else if( v.IsTypeOf<Int64>()==true) {
				jsd[key] = (long)v.AsInt64();
			}else if( v.IsTypeOf<Double>()==true) {
				jsd[key] = (double)v.AsDouble();
			}else if( v.IsTypeOf<Boolean>()==true) {
				jsd[key] = (bool)v.AsBoolean();
			}else if( v.IsTypeOf<string>()==true) {
				jsd[key] = (string)v.AsStringUtf8();
			}else{
				jsd[key] = new JsonData();
			}
		}
	}

	private void ReadMap(JsonData jsd,MessagePackObjectDictionary map){

		foreach (var pair in map) {
			string key = pair.Key.AsString();
			MessagePackObject v = pair.Value;
			ReadValues(jsd,key,v);
		}

	}

	/// <summary>
	/// Same conversion as UnpackMap, used for entries of nested maps, except that values of no
	/// listed type are left out of the result.
	/// </summary>
	private void ReadValues(JsonData jsd,string key,MessagePackObject v){
		if (v.IsMap) {
			JsonData jsd2 = new JsonData ();
			jsd2.SetJsonType (JsonType.Object);
			ReadMap (jsd2, v.AsDictionary ());
			jsd [key] = jsd2;
			
		} else if (v.IsArray) {
			JsonData jsd2 = new JsonData ();
			jsd2.SetJsonType (JsonType.Array);
			ReadList (jsd2,v.AsList ());
			jsd [key] = jsd2;
		} else if (v.IsTypeOf<Int32>() == true) {
			jsd [key] = (int)v.AsInt32 ();
		} else if (v.IsTypeOf<Int64>() == true) {
			jsd [key] = (long)v.AsInt64 ();
		} else if (v.IsTypeOf<Double>() == true) {
			jsd [key] = (double)v.AsDouble ();
		} else if (v.IsTypeOf<Boolean>() == true) {
			jsd [key] = (bool)v.AsBoolean ();
		} else if (v.IsTypeOf<string>() == true) {
			jsd [key] = (string)v.AsStringUtf8 ();
		}
	}

	/// <summary>
	/// Appends each converted element to a JsonData array in order. As in ReadValues, unlisted
	/// types are skipped, so the array can end up shorter than the packed list.
	/// </summary>
	private void ReadList(JsonData jsd,IList<MessagePackObject> list){
		foreach(MessagePackObject v in list){

			if (v.IsMap) {
				JsonData jsd2 = new JsonData ();
				jsd2.SetJsonType (JsonType.Object);

				ReadMap (jsd2, v.AsDictionary ());

				jsd.Add (jsd2);
			} else if (v.IsArray) {
				JsonData jsd2 = new JsonData ();
				jsd2.SetJsonType (JsonType.Array);
				ReadList (jsd2,v.AsList ());
				jsd.Add (jsd2);
			} else if (v.IsTypeOf<Int32>() == true) {
				jsd.Add ((int)v.AsInt32 ());
			} else if (v.IsTypeOf<Int64>() == true) {
				jsd.Add ((long)v.AsInt64 ());
			} else if (v.IsTypeOf<Double>() == true) {
				jsd.Add ((double)v.AsDouble ());
			} else if (v.IsTypeOf<Boolean>() == true) {
				jsd.Add ((bool)v.AsBoolean ());
			} else if (v.IsTypeOf<string>() == true) {
				jsd.Add ((string)v.AsStringUtf8 ());
			}

		}
	}
}

public class MyMsgPacker {
	public byte[] buffer;
	public MyMsgPacker(byte[] buf){
		buffer= buf;
	}
	/// <summary>
	/// Builds a fresh context on each call and overrides the JsonData serializer, so any JsonData
	/// inside T goes through JsonDataSerializer; the buffer must hold one packed object.
	/// </summary>
	public T Get<T>(){
		var ctx = new MsgPack.Serialization.SerializationContext();
		ctx.Serializers.RegisterOverride(new JsonDataSerializer(ctx));
		var serializer = MsgPack.Serialization.MessagePackSerializer.Get<T>(ctx);
		var objectGraph = serializer.UnpackSingleObject(buffer);
		return objectGraph;
	}
	public MessagePackObject GetObject(){
		return MsgPack.Unpacking. UnpackObject(buffer).Value;
	}
	/// <summary>
	/// The buffer's top-level object must be a map for AsDictionary to succeed.
	/// </summary>
	public MessagePackObjectDictionary GetMap(){
		return MsgPack.Unpacking. UnpackObject(buffer).Value.AsDictionary();
	}
}
