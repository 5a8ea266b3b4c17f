// Stands in for MsgPack.Cli's serialization API (a replacement, not MsgPack.Cli): a context holding
// the serializers registered in it, and the base of the serializers that src/framework.cs writes.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
	public enum SerializationMethod
	{
		Map
	}

	public class SerializationContext
	{
		public readonly SerializerRepository Serializers = new SerializerRepository();
		public SerializationMethod SerializationMethod;
	}

	public class SerializerRepository
	{
		internal readonly Dictionary<Type, object> overrides = new Dictionary<Type, object>();

		public void RegisterOverride<T>(MessagePackSerializer<T> serializer)
		{
			overrides[typeof(T)] = serializer;
		}
	}

	public static class MessagePackSerializer
	{
		/// <summary>The serializer registered for T in the context (the client registers one for each
		/// type it packs).</summary>
		public static MessagePackSerializer<T> Get<T>(SerializationContext context)
		{
			return (MessagePackSerializer<T>)context.Serializers.overrides[typeof(T)];
		}
	}

	public abstract class MessagePackSerializer<T>
	{
		protected MessagePackSerializer(SerializationContext ownerContext)
		{
		}

		protected abstract void PackToCore(Packer packer, T objectTree);

		protected abstract T UnpackFromCore(Unpacker unpacker);

		public byte[] PackSingleObject(T objectTree)
		{
			Packer packer = new Packer();
			PackToCore(packer, objectTree);
			return packer.buffer.WrittenSpan.ToArray();
		}

		public T UnpackSingleObject(byte[] buffer)
		{
			return UnpackFromCore(new Unpacker(buffer));
		}
	}

	public static class UnpackHelpers
	{
		public static int GetItemsCount(Unpacker unpacker)
		{
			return unpacker.itemsCount;
		}
	}
}
