/// <summary>
/// Exposes FeedbackData objects to Lua through SLua: reg builds a type table named "FeedbackData",
/// adds a getter and setter pair for each of the fields id, info, lv and feedback, then creates the
/// metatable with constructor as the way Lua makes new instances. Each callback takes its target
/// object from the Lua stack with checkSelf. Getters push one value, and setters read the new value
/// from stack slot 2. Every callback catches any exception and turns it into a Lua error with
/// luaL_error.
/// </summary>
public class Lua_FeedbackData : SLua.LuaObject {
    public Lua_FeedbackData() {
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            FeedbackData o = new FeedbackData();
            SLua.LuaObject.pushValue(l, o);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            // In standard Lua, luaL_error does not return, so this return only satisfies the C#
            // compiler.
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_id(System.IntPtr l) {
        try {
            // checkSelf reads the instance from slot 1, the Lua self argument; if it is not a
            // FeedbackData the cast throws, and the catch reports that as a Lua error.
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.id);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_id(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            int v;
            // For a Lua assignment such as obj.id = 5, slot 1 holds obj and slot 2 holds 5, so id
            // becomes 5; nothing is pushed, hence the return of 0.
            SLua.LuaObject.checkType(l, 2, out v);
            self.id = v;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_info(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.info);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_info(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            string v;
            // Unlike the other three fields, info is read from slot 2 as a string rather than an
            // int.
            SLua.LuaObject.checkType(l, 2, out v);
            self.info = v;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_lv(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.lv);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_lv(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            self.lv = v;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_feedback(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, self.feedback);
            return 1;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_feedback(System.IntPtr l) {
        try {
            FeedbackData self = (FeedbackData)SLua.LuaObject.checkSelf(l);
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            self.feedback = v;
            return 0;
        } catch (System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void reg(System.IntPtr l) {
        // The calls below register into the type table fetched here, so this call has to come
        // first.
        SLua.LuaObject.getTypeTable(l, "FeedbackData");
        // A Lua read of obj.id calls get_id and a write calls set_id; the other three fields
        // follow the same pattern.
        SLua.LuaObject.addMember(l, "id", get_id, set_id, true);
        SLua.LuaObject.addMember(l, "info", get_info, set_info, true);
        SLua.LuaObject.addMember(l, "lv", get_lv, set_lv, true);
        SLua.LuaObject.addMember(l, "feedback", get_feedback, set_feedback, true);
        // This call finishes the registration by binding constructor and tying the table to the C#
        // type FeedbackData.
        SLua.LuaObject.createTypeMetatable(l, constructor, typeof(FeedbackData));
    }
}
