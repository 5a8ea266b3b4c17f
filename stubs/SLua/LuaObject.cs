// Stands in for SLua's LuaObject and LuaDelegation (not SLua itself): what the src/Lua_*.cs wrappers
// call to read arguments, push results and register a type, on KeraLua's Lua 5.4. C# objects reach
// Lua as userdata carrying their type's table (parents' members visible), enums as numbers; Lua
// functions become the delegates asked for. Lua calls every C# function through one trampoline that
// reports an error to a Lua wrapper, which raises it, so no Lua error unwinds through managed frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using LuaInterface;

namespace SLua
{
	public class LuaObject
	{
		// The functions Lua calls, by the index a trampoline closure holds; kept alive here.
		static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
		static readonly KeraLua.LuaFunction trampolineFn = trampoline;
		// C# objects held by userdata, by the handle each userdata stores.
		static readonly List<object> objects = new List<object>();
		static readonly Stack<int> freeHandles = new Stack<int>();

		static int trampoline(IntPtr l)
		{
			Lua lua = Lua.FromIntPtr(l);
			LuaCSFunction f = functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
			LuaDLL.pendingError = null;
			int n;
			try
			{
				n = f(l);
			}
			catch (Exception e)
			{
				n = 0;
				LuaDLL.pendingError = e.ToString();
			}
			string err = LuaDLL.pendingError;
			LuaDLL.pendingError = null;
			if (err != null)
			{
				lua.SetTop(0);
				lua.PushBoolean(false);
				lua.PushString(err);
				return 2;
			}
			lua.PushBoolean(true);
			lua.Insert(-(n + 1));
			return n + 1;
		}

		// The bare closure: it returns true and the results, or false and the error message.
		internal static void pushRaw(IntPtr l, LuaCSFunction f)
		{
			Lua lua = Lua.FromIntPtr(l);
			functions.Add(f);
			lua.PushInteger(functions.Count - 1);
			lua.PushCClosure(trampolineFn, 1);
		}

		// The closure wrapped in Lua so that a reported error is raised.
		internal static void pushFunction(IntPtr l, LuaCSFunction f)
		{
			pushHelper(l, "wrap");
			pushRaw(l, f);
			LuaState.get(l).call(1, 1);
		}

		internal static void pushHelper(IntPtr l, string name)
		{
			Lua lua = Lua.FromIntPtr(l);
			lua.GetField((int)LuaRegistry.Index, "SLua");
			lua.GetField(-1, name);
			lua.Remove(-2);
		}

		internal static int newTableRef(LuaState state)
		{
			state.lua.NewTable();
			return state.lua.Ref(LuaRegistry.Index);
		}

		internal static int gcObject(IntPtr l)
		{
			int h = Marshal.ReadInt32(Lua.FromIntPtr(l).ToUserData(1));
			objects[h] = null;
			freeHandles.Push(h);
			return 0;
		}

		internal static int eqObject(IntPtr l)
		{
			Lua.FromIntPtr(l).PushBoolean(Equals(toObject(l, 1), toObject(l, 2)));
			return 1;
		}

		internal static int toStringObject(IntPtr l)
		{
			Lua.FromIntPtr(l).PushString(toObject(l, 1).ToString());
			return 1;
		}

		static void pushObject(IntPtr l, object o)
		{
			Lua lua = Lua.FromIntPtr(l);
			int h;
			if (freeHandles.Count > 0)
			{
				h = freeHandles.Pop();
				objects[h] = o;
			}
			else
			{
				h = objects.Count;
				objects.Add(o);
			}
			Marshal.WriteInt32(lua.NewUserData(4), h);
			pushHelper(l, "types");
			for (Type t = o.GetType(); lua.GetField(-1, t.FullName) == LuaType.Nil; t = t.BaseType)
				lua.Pop(1);
			lua.Remove(-2);
			lua.SetMetaTable(-2);
		}

		static object userObject(Lua lua, int p)
		{
			if (lua.Type(p) != LuaType.UserData || !lua.GetMetaTable(p))
				return null;
			bool ours = lua.GetField(-1, "cls") != LuaType.Nil;
			lua.Pop(2);
			return ours ? objects[Marshal.ReadInt32(lua.ToUserData(p))] : null;
		}

		internal static object toObject(IntPtr l, int p)
		{
			Lua lua = Lua.FromIntPtr(l);
			switch (lua.Type(p))
			{
				case LuaType.Boolean:
					return lua.ToBoolean(p);
				case LuaType.Number:
					return lua.ToNumber(p);
				case LuaType.String:
					return lua.ToString(p, false);
				case LuaType.Table:
					lua.PushCopy(p);
					return new LuaTable(LuaState.get(l), lua.Ref(LuaRegistry.Index));
				case LuaType.Function:
					lua.PushCopy(p);
					return new LuaFunction(LuaState.get(l), lua.Ref(LuaRegistry.Index));
				case LuaType.UserData:
					return userObject(lua, p);
				case LuaType.LightUserData:
					return lua.ToUserData(p);
				default:
					return null;
			}
		}

		internal static void pushVar(IntPtr l, object o)
		{
			Lua lua = Lua.FromIntPtr(l);
			switch (o)
			{
				case null:
					lua.PushNil();
					break;
				case bool b:
					lua.PushBoolean(b);
					break;
				case string s:
					lua.PushString(s);
					break;
				case LuaVar v:
					lua.RawGetInteger(LuaRegistry.Index, v.valueref);
					break;
				case Enum:
				case IConvertible when o.GetType().IsPrimitive && !(o is float || o is double):
					lua.PushInteger(Convert.ToInt64(o));
					break;
				case float or double or decimal:
					lua.PushNumber(Convert.ToDouble(o));
					break;
				default:
					pushObject(l, o);
					break;
			}
		}

		// A Lua value converted to type t: numbers to any numeric type or enum, or through the
		// type's implicit conversion from a number or string (the anti-cheat value types).
		internal static object changeType(object v, Type t)
		{
			if (v == null)
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v))
				return v;
			if (t.IsEnum)
				return Enum.ToObject(t, Convert.ToInt64(v));
			MethodInfo op = t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == t && (m.GetParameters()[0].ParameterType.IsPrimitive || m.GetParameters()[0].ParameterType == typeof(string)));
			if (op != null && v is IConvertible)
				return op.Invoke(null, new object[] { Convert.ChangeType(v, op.GetParameters()[0].ParameterType) });
			return Convert.ChangeType(v, t);
		}

		static double checkNumber(IntPtr l, int p)
		{
			Lua lua = Lua.FromIntPtr(l);
			double? d = lua.ToNumberX(p);
			if (d == null)
				throw new Exception(string.Format("expect number at arg {0}, got {1}", p, lua.TypeName(p)));
			return d.Value;
		}

		public static object checkSelf(IntPtr l)
		{
			object o = userObject(Lua.FromIntPtr(l), 1);
			if (o == null)
				throw new Exception("expect self, but get null");
			return o;
		}

		public static bool checkType(IntPtr l, int p, out int v)
		{
			v = (int)checkNumber(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out long v)
		{
			v = (long)checkNumber(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out float v)
		{
			v = (float)checkNumber(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out double v)
		{
			v = checkNumber(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out bool v)
		{
			Lua lua = Lua.FromIntPtr(l);
			if (lua.Type(p) != LuaType.Boolean)
				throw new Exception(string.Format("expect boolean at arg {0}, got {1}", p, lua.TypeName(p)));
			v = lua.ToBoolean(p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out string v)
		{
			Lua lua = Lua.FromIntPtr(l);
			LuaType t = lua.Type(p);
			if (t != LuaType.String && t != LuaType.Number && t != LuaType.Nil)
				throw new Exception(string.Format("expect string at arg {0}, got {1}", p, lua.TypeName(p)));
			v = t == LuaType.Nil ? null : lua.ToString(p, false);
			return true;
		}

		// Objects (userdata or nil), LuaTable/LuaFunction, arrays from a Lua table, bytes from a
		// Lua string, and value types.
		public static bool checkType<T>(IntPtr l, int p, out T v)
		{
			Lua lua = Lua.FromIntPtr(l);
			Type t = typeof(T);
			if (t == typeof(byte[]) && lua.Type(p) == LuaType.String)
			{
				v = (T)(object)lua.ToBuffer(p, false);
				return true;
			}
			if (t.IsArray && lua.Type(p) == LuaType.Table)
			{
				Type e = t.GetElementType();
				Array a = Array.CreateInstance(e, (int)lua.RawLen(p));
				for (int i = 0; i < a.Length; i++)
				{
					lua.RawGetInteger(p, i + 1);
					a.SetValue(changeType(toObject(l, -1), e), i);
					lua.Pop(1);
				}
				v = (T)(object)a;
				return true;
			}
			v = (T)changeType(toObject(l, p), t);
			return true;
		}

		// The arguments from slot p on, as a params array.
		public static bool checkParams<T>(IntPtr l, int p, out T[] pars)
		{
			pars = new T[Math.Max(0, Lua.FromIntPtr(l).GetTop() - p + 1)];
			for (int i = 0; i < pars.Length; i++)
				pars[i] = (T)changeType(toObject(l, p + i), typeof(T));
			return true;
		}

		public static bool checkEnum<T>(IntPtr l, int p, out T o) where T : struct
		{
			o = (T)Enum.ToObject(typeof(T), (long)checkNumber(l, p));
			return true;
		}

		public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
		{
			v = (T)changeType(toObject(l, p), typeof(T));
			return true;
		}

		// Whether the arguments from slot `from` on are exactly of the given types.
		public static bool matchType(IntPtr l, int total, int from, params Type[] t)
		{
			if (total - from + 1 != t.Length)
				return false;
			for (int i = 0; i < t.Length; i++)
				if (!matchOne(Lua.FromIntPtr(l), from + i, t[i]))
					return false;
			return true;
		}

		static bool matchOne(Lua lua, int p, Type t)
		{
			if (t == typeof(object))
				return true;
			switch (lua.Type(p))
			{
				case LuaType.None:
				case LuaType.Nil:
					return !t.IsValueType;
				case LuaType.Number:
					return t.IsEnum || (t.IsPrimitive && t != typeof(bool));
				case LuaType.String:
					return t == typeof(string) || t == typeof(byte[]);
				case LuaType.Boolean:
					return t == typeof(bool);
				case LuaType.Function:
					return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
				case LuaType.Table:
					return t == typeof(LuaTable) || t.IsArray;
				case LuaType.UserData:
					return t.IsInstanceOfType(userObject(lua, p));
				default:
					return false;
			}
		}

		public static void pushValue(IntPtr l, object o)
		{
			pushVar(l, o);
		}

		public static void pushEnum(IntPtr l, int e)
		{
			Lua.FromIntPtr(l).PushInteger(e);
		}

		// Pushes the table that addMember fills and createTypeMetatable closes.
		public static void getTypeTable(IntPtr l, string t)
		{
			Lua lua = Lua.FromIntPtr(l);
			lua.NewTable();
			lua.PushString(t);
			lua.SetField(-2, "name");
			foreach (string k in new[] { "m", "p", "sm", "sp" })
			{
				lua.NewTable();
				lua.SetField(-2, k);
			}
		}

		// A method; a name ending in _s marks a static one, reached through the type's global table.
		public static void addMember(IntPtr l, LuaCSFunction func)
		{
			Lua lua = Lua.FromIntPtr(l);
			string name = func.Method.Name;
			bool isStatic = name.EndsWith("_s");
			lua.GetField(-1, isStatic ? "sm" : "m");
			pushFunction(l, func);
			lua.SetField(-2, isStatic ? name.Substring(0, name.Length - 2) : name);
			lua.Pop(1);
		}

		// A property or field: instance ones are reached through an object, the others through the
		// type's global table.
		public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
		{
			Lua lua = Lua.FromIntPtr(l);
			lua.GetField(-1, instance ? "p" : "sp");
			lua.NewTable();
			if (get != null)
			{
				pushFunction(l, get);
				lua.RawSetInteger(-2, 1);
			}
			if (set != null)
			{
				pushFunction(l, set);
				lua.RawSetInteger(-2, 2);
			}
			lua.SetField(-2, name);
			lua.Pop(1);
		}

		public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
		{
			createTypeMetatable(l, con, self, null);
		}

		// Binds the type table to the C# type and sets its global table, callable as the
		// constructor. A parent not bound yet is passed over for its nearest bound base.
		public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
		{
			Lua lua = Lua.FromIntPtr(l);
			int top = lua.GetTop();
			pushHelper(l, "types");
			for (; parent != null && lua.GetField(-1, parent.FullName) == LuaType.Nil; parent = parent.BaseType)
				lua.Pop(1);
			lua.SetTop(top);
			pushHelper(l, "bind");
			lua.PushCopy(-2);
			lua.PushString(self.FullName);
			if (con != null)
				pushFunction(l, con);
			else
				lua.PushNil();
			if (parent != null)
				lua.PushString(parent.FullName);
			else
				lua.PushNil();
			LuaState.get(l).call(4, 0);
			lua.Pop(1);
		}
	}

	public class LuaDelegation : LuaObject
	{
		// A Lua function (or {"+=", f} / {"-=", f}, giving op 1 or 2) as a delegate of type T; the
		// same function gives the same delegate, so that -= removes what += added.
		public static int checkDelegate<T>(IntPtr l, int p, out T ua) where T : Delegate
		{
			Lua lua = Lua.FromIntPtr(l);
			int op = 0;
			int top = lua.GetTop();
			int fn = p;
			if (lua.Type(p) == LuaType.Table)
			{
				lua.RawGetInteger(p, 1);
				op = lua.ToString(-1, false) == "+=" ? 1 : 2;
				lua.RawGetInteger(p, 2);
				fn = lua.GetTop();
			}
			object f = toObject(l, fn);
			if (f is LuaFunction)
			{
				LuaState state = LuaState.get(l);
				var key = (lua.ToPointer(fn), typeof(T));
				Delegate d;
				if (!state.delegates.TryGetValue(key, out d))
					state.delegates[key] = d = toDelegate((LuaFunction)f, typeof(T));
				f = d;
			}
			ua = (T)f;
			lua.SetTop(top);
			return op;
		}

		static Delegate toDelegate(LuaFunction f, Type t)
		{
			MethodInfo invoke = t.GetMethod("Invoke");
			ParameterExpression[] ps = invoke.GetParameters().Select(pi => Expression.Parameter(pi.ParameterType, pi.Name)).ToArray();
			Expression call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod("call"),
				Expression.NewArrayInit(typeof(object), ps.Select(x => Expression.Convert(x, typeof(object)))));
			if (invoke.ReturnType != typeof(void))
				call = Expression.Convert(Expression.Call(typeof(LuaObject).GetMethod("changeType", BindingFlags.NonPublic | BindingFlags.Static), call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
			return Expression.Lambda(t, call, ps).Compile();
		}
	}
}
