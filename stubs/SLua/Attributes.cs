// Stands in for the SLua runtime's attributes (SLua is not rebuilt): the marks that src/ puts on
// bound classes, members kept from Lua, binder classes and the callbacks Lua calls.
using System;

namespace SLua
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
	public class CustomLuaClassAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public class DoNotToLuaAttribute : Attribute
	{
	}

	// Binder classes: LuaSvr calls their static Bind(IntPtr), lowest order first.
	[AttributeUsage(AttributeTargets.Class)]
	public class LuaBinderAttribute : Attribute
	{
		public int order;

		public LuaBinderAttribute(int order)
		{
			this.order = order;
		}
	}
}

namespace LuaInterface
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}
}
