// Stands in for MsgPack.Cli (a replacement, not MsgPack.Cli): the packer, unpacker and unpacked
// objects that src/framework.cs calls, handing the wire format on to the MessagePack package.
using System;
using System.Buffers;
using System.Collections.Generic;
using MessagePack;

namespace MsgPack
{
	public class Packer
	{
		internal readonly ArrayBufferWriter<byte> buffer = new ArrayBufferWriter<byte>();

		delegate void Write(ref MessagePackWriter writer);

		void Put(Write write)
		{
			MessagePackWriter writer = new MessagePackWriter(buffer);
			write(ref writer);
			writer.Flush();
		}

		public void Pack(int value) { Put((ref MessagePackWriter w) => w.Write(value)); }
		public void Pack(double value) { Put((ref MessagePackWriter w) => w.Write(value)); }
		public void Pack(bool value) { Put((ref MessagePackWriter w) => w.Write(value)); }
		public void Pack(string value) { Put((ref MessagePackWriter w) => w.Write(value)); }
		public void PackArrayHeader(int count) { Put((ref MessagePackWriter w) => w.WriteArrayHeader(count)); }
		public void PackMapHeader(int count) { Put((ref MessagePackWriter w) => w.WriteMapHeader(count)); }
	}

	/// <summary>
	/// Reads one buffer from its start. When the buffer begins with a map header, that header is
	/// read first and its item count kept; ReadString and ReadItemData then read on from there.
	/// </summary>
	public class Unpacker
	{
		readonly ReadOnlyMemory<byte> data;
		long read;
		internal readonly int itemsCount = -1;

		internal Unpacker(byte[] source)
		{
			data = source;
			MessagePackReader reader = Reader();
			if (reader.NextMessagePackType == MessagePackType.Map)
			{
				itemsCount = reader.ReadMapHeader();
				read = reader.Consumed;
			}
		}

		MessagePackReader Reader() { return new MessagePackReader(data.Slice((int)read)); }

		public bool IsMapHeader { get { return itemsCount >= 0; } }

		/// <summary>False at the end of the buffer; otherwise reads the next item as a string.</summary>
		public bool ReadString(out string result)
		{
			result = null;
			if (read == data.Length)
				return false;
			MessagePackReader reader = Reader();
			result = reader.ReadString();
			read += reader.Consumed;
			return true;
		}

		/// <summary>Reads the next item whole, with everything inside a map or an array.</summary>
		public MessagePackObject ReadItemData()
		{
			MessagePackReader reader = Reader();
			MessagePackObject item = MessagePackObject.Read(ref reader);
			read += reader.Consumed;
			return item;
		}
	}

	public static class Unpacking
	{
		/// <summary>Unpacks the first object of source; bytes after it are not read.</summary>
		public static MessagePackObject? UnpackObject(byte[] source)
		{
			MessagePackReader reader = new MessagePackReader(source);
			return MessagePackObject.Read(ref reader);
		}
	}

	/// <summary>One unpacked value: nil, a bool, an integer (kept as long), a double, a string, a
	/// list or a map.</summary>
	public struct MessagePackObject
	{
		readonly object value;

		MessagePackObject(object value) { this.value = value; }

		internal static MessagePackObject Read(ref MessagePackReader reader)
		{
			switch (reader.NextMessagePackType)
			{
			case MessagePackType.Map:
				MessagePackObjectDictionary map = new MessagePackObjectDictionary();
				for (int n = reader.ReadMapHeader(); n > 0; n--)
				{
					MessagePackObject key = Read(ref reader);
					map[key] = Read(ref reader);
				}
				return new MessagePackObject(map);
			case MessagePackType.Array:
				List<MessagePackObject> list = new List<MessagePackObject>();
				for (int n = reader.ReadArrayHeader(); n > 0; n--)
					list.Add(Read(ref reader));
				return new MessagePackObject(list);
			case MessagePackType.Integer: return new MessagePackObject(reader.ReadInt64());
			case MessagePackType.Float: return new MessagePackObject(reader.ReadDouble());
			case MessagePackType.Boolean: return new MessagePackObject(reader.ReadBoolean());
			case MessagePackType.String: return new MessagePackObject(reader.ReadString());
			default: reader.ReadNil(); return default(MessagePackObject);
			}
		}

		public bool IsMap { get { return value is MessagePackObjectDictionary; } }
		public bool IsArray { get { return value is List<MessagePackObject>; } }

		/// <summary>True when the value fits T: an integer fits Int64, and Int32 when in its range.</summary>
		public bool IsTypeOf<T>()
		{
			if (value is long)
			{
				long l = (long)value;
				return typeof(T) == typeof(long) || (typeof(T) == typeof(int) && l == (int)l);
			}
			return value is T;
		}

		public MessagePackObjectDictionary AsDictionary() { return (MessagePackObjectDictionary)value; }
		public IList<MessagePackObject> AsList() { return (List<MessagePackObject>)value; }
		public int AsInt32() { return checked((int)(long)value); }
		public long AsInt64() { return (long)value; }
		public double AsDouble() { return (double)value; }
		public bool AsBoolean() { return (bool)value; }
		public string AsString() { return (string)value; }
		public string AsStringUtf8() { return (string)value; }
	}

	public class MessagePackObjectDictionary : Dictionary<MessagePackObject, MessagePackObject>
	{
	}
}
