/*
 * Exposes ActiveboxData to Lua through SLua so scripts can create instances and read or write its
 * eight fields as properties. reg builds the Lua type table, attaches one getter/setter pair per
 * field, and finishes by creating the metatable with the constructor; the table must be opened
 * first and the metatable created last. Each callback takes the Lua state, finds the object at
 * stack slot 1, pushes a result or reads the new value from slot 2, and returns the count of
 * values it pushed. Any exception is turned into a Lua error rather than crossing back into native
 * code.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_ActiveboxData : LuaObject
{
    /// <summary>
    /// The attribute lets this static method be handed to native Lua as a function pointer, which
    /// ahead-of-time compiled platforms need for reverse calls.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            // Backs the Lua-side call to the type, so each call yields a fresh instance with
            // default field values.
            ActiveboxData data = new ActiveboxData();
            pushValue(l, (object)data);
            // The return value tells Lua how many results were pushed; here that is the one new
            // object.
            return 1;
        }
        catch (Exception e)
        {
            // Raises the exception text as a Lua error; the return after it only satisfies the C#
            // signature.
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_ID(IntPtr l)
    {
        try
        {
            // For a property read, Lua passes the object at slot 1; the cast throws if that slot
            // holds some other type, and the catch below reports it to Lua.
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            // ID is an int, so Lua receives it as a number.
            pushValue(l, self.ID);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_ID(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            int value;
            // For a property write, slot 1 is the object and slot 2 the assigned value, so in
            // obj.ID = 5 the value 5 is read from slot 2.
            checkType(l, 2, out value);
            self.ID = value;
            // Setters push nothing, so they report zero results.
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Info(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.Info);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Info(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            string value;
            // Info, item and week are strings, so the value in slot 2 is read as a string rather
            // than a number.
            checkType(l, 2, out value);
            self.Info = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_needPoint(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            // needPoint follows the same pattern as ID: an int pushed as a Lua number.
            pushValue(l, self.needPoint);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_needPoint(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.needPoint = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_addexp(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.addexp);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_addexp(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // Writes go straight into the object, so every Lua reference to the same instance sees
            // the new value.
            self.addexp = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Coin(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.Coin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Coin(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // Coin and Crystal are ints, read from slot 2 the same way as ID.
            self.Coin = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_Crystal(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.Crystal);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_Crystal(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.Crystal = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_item(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.item);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_item(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            // item is a string field, set from whatever string Lua passes in slot 2.
            self.item = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_week(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            pushValue(l, self.week);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_week(IntPtr l)
    {
        try
        {
            ActiveboxData self = (ActiveboxData)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            self.week = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Called once while the Lua state is set up; the type is only usable from Lua after this runs.
    /// </summary>
    public static void reg(IntPtr l)
    {
        // Opens the table for the type under its Lua name; the addMember calls below add to this
        // table.
        getTypeTable(l, "ActiveboxData");
        // Each call binds a Lua property name to its getter and setter; the final true registers
        // it as an instance member, reached through an object rather than the type.
        addMember(l, "ID", get_ID, set_ID, true);
        addMember(l, "Info", get_Info, set_Info, true);
        addMember(l, "needPoint", get_needPoint, set_needPoint, true);
        addMember(l, "addexp", get_addexp, set_addexp, true);
        addMember(l, "Coin", get_Coin, set_Coin, true);
        addMember(l, "Crystal", get_Crystal, set_Crystal, true);
        addMember(l, "item", get_item, set_item, true);
        addMember(l, "week", get_week, set_week, true);
        // Closes the table and builds the metatable, passing the constructor so Lua can call the
        // type to make new objects.
        createTypeMetatable(l, constructor, typeof(ActiveboxData));
    }
}
