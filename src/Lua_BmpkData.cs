/*
 * Exposes BmpkData to Lua through SLua with a constructor and read/write properties for wins,
 * crystal and goldcoin. reg opens the type table, adds the three getter/setter pairs, and then
 * creates the metatable with the constructor so Lua can create instances. Each callback finds the
 * object at stack slot 1, pushes a value or reads one from slot 2, and returns how many values it
 * pushed. Any exception becomes a Lua error.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_BmpkData : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            // Each Lua call to the type yields a new, separate object.
            BmpkData data = new BmpkData();
            pushValue(l, (object)data);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_wins(IntPtr l)
    {
        try
        {
            // The cast fails if slot 1 holds another type, and the catch turns that into a Lua
            // error.
            BmpkData self = (BmpkData)checkSelf(l);
            pushValue(l, self.wins);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_wins(IntPtr l)
    {
        try
        {
            BmpkData self = (BmpkData)checkSelf(l);
            int value;
            // wins is the only int field here; a non-number in slot 2 is rejected.
            checkType(l, 2, out value);
            self.wins = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_crystal(IntPtr l)
    {
        try
        {
            BmpkData self = (BmpkData)checkSelf(l);
            pushValue(l, self.crystal);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_crystal(IntPtr l)
    {
        try
        {
            BmpkData self = (BmpkData)checkSelf(l);
            string value;
            // crystal and goldcoin are strings, not numbers, so Lua must pass string values when
            // setting them.
            checkType(l, 2, out value);
            self.crystal = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_goldcoin(IntPtr l)
    {
        try
        {
            BmpkData self = (BmpkData)checkSelf(l);
            pushValue(l, self.goldcoin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_goldcoin(IntPtr l)
    {
        try
        {
            BmpkData self = (BmpkData)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            self.goldcoin = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(IntPtr l)
    {
        // Must come before the addMember calls, which add to the table it opens.
        getTypeTable(l, "BmpkData");
        addMember(l, "wins", get_wins, set_wins, true);
        addMember(l, "crystal", get_crystal, set_crystal, true);
        addMember(l, "goldcoin", get_goldcoin, set_goldcoin, true);
        // Finishes the type and attaches the constructor, so Lua can create BmpkData objects.
        createTypeMetatable(l, constructor, typeof(BmpkData));
    }
}
