// Stands in for the SLua runtime (not SLua itself): LuaSvr, LuaState, LuaTable and LuaFunction as
// src/LuaMgr.cs and the wrappers call them, on the Lua 5.4 that KeraLua ships natively. Every call
// from C# into Lua is protected: an error comes back as an Exception carrying Lua's message and
// traceback, and never unwinds through managed frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;

namespace SLua
{
	public class LuaState
	{
		public delegate byte[] LoaderDelegate(string fn);

		public static LoaderDelegate loaderDelegate;

		public IntPtr L;
		internal readonly Lua lua;
		// Registry references of LuaTable/LuaFunction objects the C# GC has collected, released at
		// the next call into Lua (the finalizer thread must not touch the state).
		internal readonly ConcurrentQueue<int> released = new ConcurrentQueue<int>();
		internal readonly Dictionary<(IntPtr, Type), Delegate> delegates = new Dictionary<(IntPtr, Type), Delegate>();
		static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

		// The Lua side of the runtime: raises the errors that C# functions report, and looks up the
		// members of bound types (a userdata's type table, then its parents').
		const string boot = @"
local H = {types = {}, tb = debug.traceback}
local function check(ok, ...)
	if ok then return ... end
	error((...), 2)
end
function H.wrap(f)
	return function(...) return check(f(...)) end
end
local gc, eq, tostr = H.wrap(select(1, ...)), H.wrap(select(2, ...)), H.wrap(select(3, ...))
local function indexer(m, p)
	return function(self, k)
		local c = getmetatable(self).cls
		repeat
			local v = c[m][k]
			if v ~= nil then return v end
			v = c[p][k]
			if v then return v[1](self) end
			c = c.parent
		until not c
	end
end
local function newindexer(p)
	return function(self, k, value)
		local c = getmetatable(self).cls
		repeat
			local v = c[p][k]
			if v then return v[2](self, value) end
			c = c.parent
		until not c
		error('no member ' .. tostring(k) .. ' to set', 2)
	end
end
local index, newindex, sindex, snewindex = indexer('m', 'p'), newindexer('p'), indexer('sm', 'sp'), newindexer('sp')
function H.bind(c, full, con, pfull)
	local p = pfull and H.types[pfull]
	c.parent = p and p.cls
	H.types[full] = {cls = c, __index = index, __newindex = newindex, __gc = gc, __eq = eq, __tostring = tostr}
	if not c.name then return end
	local st = setmetatable({}, {cls = c, __index = sindex, __newindex = snewindex, __call = con})
	local t = _G
	for part, dot in c.name:gmatch('([^.]+)(%.?)') do
		if dot == '' then rawset(t, part, st)
		else
			local n = rawget(t, part)
			if n == nil then n = {}; rawset(t, part, n) end
			t = n
		end
	end
end
H.bind({m = {}, p = {}}, 'System.Object')
function H.get(t, k) return t[k] end
function H.set(t, k, v) t[k] = v end
return H
";

		public LuaState()
		{
			lua = new Lua(true);
			lua.Encoding = System.Text.Encoding.UTF8;
			L = lua.Handle;
			states[L] = this;
			lua.LoadBuffer(System.Text.Encoding.UTF8.GetBytes(boot), "=SLua");
			LuaObject.pushRaw(L, LuaObject.gcObject);
			LuaObject.pushRaw(L, LuaObject.eqObject);
			LuaObject.pushRaw(L, LuaObject.toStringObject);
			lua.PCall(3, 1, 0);
			lua.SetField((int)LuaRegistry.Index, "SLua");
		}

		internal static LuaState get(IntPtr l)
		{
			return states[Lua.FromIntPtr(l).MainThread.Handle];
		}

		// Calls the function below nargs arguments on the stack, with a traceback handler; throws
		// on a Lua error, leaving the stack as it was before the function was pushed.
		internal void call(int nargs, int nresults)
		{
			int func = lua.GetTop() - nargs;
			LuaObject.pushHelper(L, "tb");
			lua.Insert(func);
			LuaStatus status = lua.PCall(nargs, nresults, func);
			if (status != LuaStatus.OK)
			{
				string err = lua.ToString(-1, false);
				lua.SetTop(func - 1);
				throw new Exception(err);
			}
			lua.Remove(func);
		}

		// Calls with every result, which it returns as SLua does: none gives null, one the value,
		// more an object[].
		internal object callResults(int nargs)
		{
			int top = lua.GetTop() - nargs - 1;
			call(nargs, -1);
			int n = lua.GetTop() - top;
			object ret = null;
			if (n == 1)
				ret = LuaObject.toObject(L, -1);
			else if (n > 1)
			{
				object[] all = new object[n];
				for (int i = 0; i < n; i++)
					all[i] = LuaObject.toObject(L, top + 1 + i);
				ret = all;
			}
			lua.SetTop(top);
			return ret;
		}

		internal void release()
		{
			int r;
			while (released.TryDequeue(out r))
				lua.Unref(LuaRegistry.Index, r);
		}

		public object doFile(string fn)
		{
			byte[] bytes = loaderDelegate(fn);
			if (bytes == null)
				throw new Exception("Can't find " + fn);
			release();
			if (lua.LoadBuffer(bytes, "@" + fn) != LuaStatus.OK)
			{
				string err = lua.ToString(-1, false);
				lua.Pop(1);
				throw new Exception(err);
			}
			return callResults(0);
		}

		object global(string name)
		{
			lua.PushGlobalTable();
			lua.PushString(name);
			lua.RawGet(-2);
			object o = LuaObject.toObject(L, -1);
			lua.Pop(2);
			return o;
		}

		public LuaTable getTable(string name)
		{
			return global(name) as LuaTable;
		}

		public LuaFunction getFunction(string name)
		{
			return global(name) as LuaFunction;
		}
	}

	// Opens a state and runs the Bind(IntPtr) of every class marked [LuaBinder(n)], lowest n first.
	public class LuaSvr
	{
		public LuaState luaState;

		public LuaSvr()
		{
			luaState = new LuaState();
			string self = typeof(LuaSvr).Assembly.GetName().Name;
			IEnumerable<Type> binders = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a.GetName().Name == self || a.GetReferencedAssemblies().Any(r => r.Name == self))
				.SelectMany(a => a.GetTypes())
				.Where(t => t.GetCustomAttribute<LuaBinderAttribute>() != null)
				.OrderBy(t => t.GetCustomAttribute<LuaBinderAttribute>().order);
			foreach (Type t in binders)
				t.GetMethod("Bind").Invoke(null, new object[] { luaState.L });
		}
	}

	// A Lua value held from C# through a registry reference.
	public class LuaVar
	{
		internal readonly LuaState state;
		internal readonly int valueref;

		internal LuaVar(LuaState state, int valueref)
		{
			this.state = state;
			this.valueref = valueref;
		}

		~LuaVar()
		{
			state.released.Enqueue(valueref);
		}

		internal void push()
		{
			state.lua.RawGetInteger(LuaRegistry.Index, valueref);
		}
	}

	public class LuaTable : LuaVar
	{
		internal LuaTable(LuaState state, int valueref) : base(state, valueref)
		{
		}

		// A new empty table.
		public LuaTable(LuaState state) : base(state, LuaObject.newTableRef(state))
		{
		}

		public object this[string key]
		{
			get
			{
				state.release();
				LuaObject.pushHelper(state.L, "get");
				push();
				state.lua.PushString(key);
				return state.callResults(2);
			}
			set
			{
				state.release();
				LuaObject.pushHelper(state.L, "set");
				push();
				state.lua.PushString(key);
				LuaObject.pushVar(state.L, value);
				state.call(3, 0);
			}
		}
	}

	public class LuaFunction : LuaVar
	{
		internal LuaFunction(LuaState state, int valueref) : base(state, valueref)
		{
		}

		public object call(params object[] args)
		{
			state.release();
			push();
			foreach (object a in args)
				LuaObject.pushVar(state.L, a);
			return state.callResults(args.Length);
		}
	}
}
