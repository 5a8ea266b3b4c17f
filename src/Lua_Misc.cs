/*
 * Exposes two plain C# data classes, AboutvipData and ActiveData, to Lua scripts through SLua.
 * Each wrapper class has a constructor callback, one getter and one setter callback per field, and
 * a reg method that builds the Lua type table. Lua reaches fields through the table that reg
 * builds, so reg must run on a Lua state before scripts use these types. Every callback reads its
 * arguments from the Lua stack, returns the count of values it pushed, and turns any C# exception
 * into a Lua error instead of letting it cross into native code.
 */
using System;

using LuaInterface;

/*
* this file is exported by slua for lua binding
* do not modify unless you know what you are doing!!!!
*/


public class Lua_AboutvipData : SLua.LuaObject {

	/// <summary>
	/// Holds no state: every callback and reg are static and take the Lua state pointer as their
	/// only argument.
	/// </summary>
	public Lua_AboutvipData()
	{
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a LuaCSFunction callback;
	/// it runs when Lua calls the type table as a constructor, as registered by createTypeMetatable
	/// in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
            // No Lua arguments are read, so every new object starts with the default values of
            // AboutvipData's own constructor and field initializers.
            AboutvipData o = new AboutvipData();
            // Pushes the new object onto the Lua stack so the caller gets it back as a userdata it
            // can index.
            pushValue(l,o);
            // Tells Lua that exactly one value was pushed: the new object.
            return 1;
		}
		catch(Exception e) 
		{
			// The full exception text, stack trace included, is raised as a Lua error so the
			// failure reaches the calling script instead of unwinding through native frames.
			LuaDLL.luaL_error(l, e.ToString());
			// A count is still returned so the method compiles; it tells Lua that no result values
			// were pushed.
			return 0;
		}
	}


	/// <summary>
	/// Getter run when Lua reads obj.vip; the object being indexed is stack slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_vip(IntPtr l) {
		try {
			// checkSelf fetches the C# object in slot 1, and the cast throws if that object is not
			// an AboutvipData, which the catch below raises as a Lua error.
			AboutvipData self=(AboutvipData)checkSelf(l);
			// Pushes the current field value, so a Lua read of vip after vip = 5 returns 5.
			pushValue(l,self.vip);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter run when Lua assigns obj.vip; slot 1 holds the object and slot 2 the new value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_vip(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			// The value sits in slot 2 because slot 1 is the object itself; checkType fills v as
			// an int, and a Lua value it cannot read as an int ends in the catch.
			checkType(l,2,out v);
			// Writes straight into the wrapped object, so the change is seen both by C# code
			// holding the same instance and by later Lua reads.
			self.vip=v;
			// A setter pushes nothing, so it reports zero results.
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_powerLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.powerLimit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_powerLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.powerLimit=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyPower(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyPower);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyPower(IntPtr l) {
		// Same pattern as the int setters, except the field is a string, so slot 2 is read as a
		// string.
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			// Each setter reads slot 2 with the type of its field: int for vip, powerLimit,
			// arenaLimit, robLimit, resetPve, resetfuben, pveTimes, resetskp and resetJJC, and
			// string for the buy fields.
			checkType(l,2,out v);
			self.buyPower=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_arenaLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.arenaLimit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_arenaLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.arenaLimit=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyArena(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyArena);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyArena(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyArena=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_robLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.robLimit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_robLimit(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.robLimit=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyRob(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyRob);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyRob(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyRob=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_resetPve(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.resetPve);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_resetPve(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.resetPve=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyResetPve(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyResetPve);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyResetPve(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyResetPve=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_resetfuben(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.resetfuben);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_resetfuben(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.resetfuben=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyResetfuben(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyResetfuben);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyResetfuben(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyResetfuben=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_pveTimes(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.pveTimes);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_pveTimes(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.pveTimes=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_resetskp(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.resetskp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_resetskp(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.resetskp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyskp(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyskp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyskp(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyskp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_resetJJC(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.resetJJC);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_resetJJC(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.resetJJC=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buyResetJJC(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			pushValue(l,self.buyResetJJC);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buyResetJJC(IntPtr l) {
		try {
			AboutvipData self=(AboutvipData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.buyResetJJC=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Builds the Lua-side type for AboutvipData on state l; must run before any script indexes or
	/// constructs AboutvipData.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table named AboutvipData, which the addMember calls below fill and
		// createTypeMetatable completes, so this call has to come first.
		getTypeTable(l,"AboutvipData");
		// Each addMember binds a Lua field name to its getter and setter pair; the Lua name
		// matches the C# field name, so a script writes obj.vip just as C# would.
		addMember(l,"vip",get_vip,set_vip,true);
		addMember(l,"powerLimit",get_powerLimit,set_powerLimit,true);
		addMember(l,"buyPower",get_buyPower,set_buyPower,true);
		addMember(l,"arenaLimit",get_arenaLimit,set_arenaLimit,true);
		addMember(l,"buyArena",get_buyArena,set_buyArena,true);
		addMember(l,"robLimit",get_robLimit,set_robLimit,true);
		addMember(l,"buyRob",get_buyRob,set_buyRob,true);
		addMember(l,"resetPve",get_resetPve,set_resetPve,true);
		addMember(l,"buyResetPve",get_buyResetPve,set_buyResetPve,true);
		addMember(l,"resetfuben",get_resetfuben,set_resetfuben,true);
		addMember(l,"buyResetfuben",get_buyResetfuben,set_buyResetfuben,true);
		addMember(l,"pveTimes",get_pveTimes,set_pveTimes,true);
		addMember(l,"resetskp",get_resetskp,set_resetskp,true);
		addMember(l,"buyskp",get_buyskp,set_buyskp,true);
		addMember(l,"resetJJC",get_resetJJC,set_resetJJC,true);
		addMember(l,"buyResetJJC",get_buyResetJJC,set_buyResetJJC,true);
		// Runs after all members are added, attaching constructor as the Lua-side constructor and
		// tying the table to the C# type AboutvipData so objects pushed by pushValue find these
		// members.
		createTypeMetatable(l,constructor, typeof(AboutvipData));
	}
}
/// <summary>
/// Lua binding for ActiveData, built the same way as the AboutvipData wrapper: a constructor, a get
/// and set pair per field, and reg to register them.
/// </summary>
public class Lua_ActiveData : SLua.LuaObject {

	/// <summary>
	/// Holds no state; all callbacks are static and work only through the Lua state they receive.
	/// </summary>
	public Lua_ActiveData()
	{
	}

	/// <summary>
	/// Callback behind Lua calls to the ActiveData type table; it takes no Lua arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
            // The new object's fields hold whatever ActiveData's own constructor sets; Lua fills
            // them afterwards through the setters.
            ActiveData o = new ActiveData();
            // The object is pushed as userdata, so the Lua caller receives a reference to it.
            pushValue(l,o);
            return 1;
		}
		catch(Exception e) 
		{
			// Any exception from building or pushing the object is raised as a Lua error with the
			// full exception text.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}


	/// <summary>
	/// Getter for ID: slot 1 holds the object, and the pushed field value becomes the single
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ID(IntPtr l) {
		try {
			// The cast throws when slot 1 holds some other type, and the catch turns that into a
			// Lua error.
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.ID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for ID: slot 1 is the object and slot 2 the new value, read as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ID(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			// A Lua value that cannot be read as an int makes checkType fail, and the catch raises
			// it as a Lua error.
			checkType(l,2,out v);
			// The assignment changes the shared C# instance, so C# code holding the same object
			// sees the new ID.
			self.ID=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Lvlimit(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Lvlimit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lvlimit is read from slot 2 as an int, like ID, Type, Times, Point, Rewardtype, count and
	/// go.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Lvlimit(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Lvlimit=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_name(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// name is one of the two string fields of ActiveData, with Info; slot 2 is read as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_name(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// The string from Lua is stored directly as the field value.
			self.name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Info(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Info);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for Info, following the same string pattern as set_name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Info(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.Info=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Type);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for Type: slot 2 is read as an int like the other int fields, so a Lua string in that
	/// slot leads to the catch and a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Type(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Type=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Times(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Times);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for Times; like every setter here it pushes nothing and returns zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Times(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Times=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Point(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Point);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Point(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Point=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Rewardtype(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.Rewardtype);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Rewardtype(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Rewardtype=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Getter for count: pushes the int field as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_count(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.count);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_count(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.count=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Getter for go: the field is read as an int, as the matching setter's checkType shows.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_go(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			pushValue(l,self.go);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Setter for go: slot 2 must be readable as an int for the assignment to happen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_go(IntPtr l) {
		try {
			ActiveData self=(ActiveData)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.go=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Builds the Lua type for ActiveData on state l, with ten members; it must run before scripts
	/// index or construct ActiveData.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the ActiveData type table that the addMember calls fill, so it must come before
		// them.
		getTypeTable(l,"ActiveData");
		// Each Lua member name matches its C# field name exactly, case included, so Lua must write
		// obj.ID, not obj.id.
		addMember(l,"ID",get_ID,set_ID,true);
		addMember(l,"Lvlimit",get_Lvlimit,set_Lvlimit,true);
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"Info",get_Info,set_Info,true);
		addMember(l,"Type",get_Type,set_Type,true);
		addMember(l,"Times",get_Times,set_Times,true);
		addMember(l,"Point",get_Point,set_Point,true);
		addMember(l,"Rewardtype",get_Rewardtype,set_Rewardtype,true);
		addMember(l,"count",get_count,set_count,true);
		addMember(l,"go",get_go,set_go,true);
		// Closes registration by attaching the constructor callback and binding the table to
		// typeof(ActiveData); members added after this call would come too late for the finished
		// table.
		createTypeMetatable(l,constructor, typeof(ActiveData));
	}
}
