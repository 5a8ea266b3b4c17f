using System;
using SLua;

/// <summary>
/// Base of the Lua_UnityEngine_* binders that BindUnity calls. Each registers its Unity type for
/// scripts: the global table under the type's full name, linked to its nearest registered base
/// type, so engine objects reach Lua with their type. No member is bound, as no script calls one.
/// </summary>
public class LuaUnityType : LuaObject
{
	protected static void regType(IntPtr l, Type t)
	{
		getTypeTable(l, t.FullName.Replace('+', '.'));
		createTypeMetatable(l, null, t, t.BaseType);
	}
}
