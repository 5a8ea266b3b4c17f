/*
 * Exposes the BattleValueTipScript component to Lua through SLua: one static call that forwards
 * three integers to Create, plus getter/setter pairs for its UI references and display time. reg
 * opens the type table, adds the static function and the six properties, and then creates the
 * metatable with no constructor and MonoBehaviour as the base type. Each callback reads its
 * arguments from the Lua stack, returns the number of values pushed, and turns any exception into
 * a Lua error.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_BattleValueTipScript : LuaObject
{
    /// <summary>
    /// Static entry point: there is no object in slot 1, so the three arguments occupy slots 1 to
    /// 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Create_s(IntPtr l)
    {
        try
        {
            int lastValue;
            // For a Lua call Create(100, 150, 2), lastValue is 100, currentValue 150 and interval
            // 2; a non-number in any slot makes checkType fail and the catch reports it.
            checkType(l, 1, out lastValue);
            int currentValue;
            checkType(l, 2, out currentValue);
            int interval;
            checkType(l, 3, out interval);
            BattleValueTipScript.Create(lastValue, currentValue, interval);
            // Create returns nothing, so no results are pushed.
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_zhanliStr(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            // The cast to UnityEngine.Object chooses the overload that pushes a Unity object, so
            // Lua receives the label as a usable object.
            pushValue(l, (UnityEngine.Object)self.zhanliStr);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_zhanliStr(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            UILabel value;
            // The value is read as a UILabel, so assigning anything else to zhanliStr from Lua
            // fails here before the field changes.
            checkType(l, 2, out value);
            self.zhanliStr = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_zhanliValue(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            // zhanliValue and zhanliAddValue use the same cast-and-push pattern as zhanliStr.
            pushValue(l, (UnityEngine.Object)self.zhanliValue);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_zhanliValue(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            UILabel value;
            checkType(l, 2, out value);
            self.zhanliValue = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_zhanliAddValue(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            pushValue(l, (UnityEngine.Object)self.zhanliAddValue);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_zhanliAddValue(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            UILabel value;
            checkType(l, 2, out value);
            self.zhanliAddValue = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_back(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            pushValue(l, (UnityEngine.Object)self.back);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_back(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            UISprite value;
            // back is a UISprite, so it is read with the UISprite type rather than as a label.
            checkType(l, 2, out value);
            self.back = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_arrows(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            pushValue(l, (UnityEngine.Object)self.arrows);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_arrows(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            GameObject value;
            // arrows is a plain GameObject, not a widget component.
            checkType(l, 2, out value);
            self.arrows = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_showTime(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            // showTime is a float and is pushed directly as a Lua number, with no cast.
            pushValue(l, self.showTime);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_showTime(IntPtr l)
    {
        try
        {
            BattleValueTipScript self = (BattleValueTipScript)checkSelf(l);
            float value;
            // Lua numbers are read into a float here, so values such as 1.5 keep their fraction.
            checkType(l, 2, out value);
            self.showTime = value;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Registration order matters: the table is opened first, members are added, and the metatable
    /// is created last.
    /// </summary>
    public static void reg(IntPtr l)
    {
        getTypeTable(l, "BattleValueTipScript");
        // Adds Create_s as a callable function on the type; unlike the fields it has no
        // getter/setter pair.
        addMember(l, Create_s);
        // The true flag marks these six as instance properties reached through a component object.
        addMember(l, "zhanliStr", get_zhanliStr, set_zhanliStr, true);
        addMember(l, "zhanliValue", get_zhanliValue, set_zhanliValue, true);
        addMember(l, "zhanliAddValue", get_zhanliAddValue, set_zhanliAddValue, true);
        addMember(l, "back", get_back, set_back, true);
        addMember(l, "arrows", get_arrows, set_arrows, true);
        addMember(l, "showTime", get_showTime, set_showTime, true);
        // A null constructor leaves Lua no way to build this type directly, which fits a
        // MonoBehaviour since Unity creates components itself; naming MonoBehaviour as the base
        // lets members from the parent type be found through it.
        createTypeMetatable(l, null, typeof(BattleValueTipScript), typeof(MonoBehaviour));
    }
}
