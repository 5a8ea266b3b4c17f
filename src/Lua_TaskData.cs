/*
 * Exposes TaskData to Lua through SLua. Each public field of TaskData gets a static getter and
 * setter callback, and reg wires them and a constructor into a Lua type table named TaskData. When
 * Lua reads a field, the matching get_ method takes the TaskData instance from stack slot 1 and
 * pushes the field's value. When Lua assigns a field, the set_ method reads the new value from
 * slot 2 and stores it. Every callback returns the number of values it pushed, and turns any
 * managed exception into a Lua error so none escapes into the native Lua caller. reg must run on a
 * Lua state before scripts there can construct or access TaskData.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Derives from LuaObject, whose static helpers (checkSelf, checkType, pushValue, getTypeTable,
/// addMember, createTypeMetatable) every method here calls unqualified.
/// </summary>
public class Lua_TaskData : LuaObject {

    /// <summary>
    /// The attribute lets ahead-of-time compiled Mono builds hand this static method to native Lua
    /// as a LuaCSFunction pointer. Every callback below carries it for the same reason and must
    /// stay static.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l) {
        try {
            // Field initializers give the new object 0 for every int and an empty string for every
            // string, except main, which starts at 1.
            TaskData created = new TaskData();
            // The cast to object makes C# pick the general object overload of pushValue, so Lua
            // receives a reference to this managed instance rather than a converted value.
            pushValue(l, (object)created);
            // A callback's return value is the number of results left on the Lua stack; here that
            // is the one new object.
            return 1;
        } catch (Exception e) {
            // e.ToString() includes the exception type, message and managed stack trace, so the
            // Lua error text shows where the failure happened in C#.
            LuaDLL.luaL_error(l, e.ToString());
            // This return is not meant to hand a result to Lua after the error; it only gives the
            // compiler a value on the catch path.
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_id(IntPtr l) {
        try {
            // checkSelf reads stack slot 1. If that slot holds an object that is not a TaskData,
            // the cast throws InvalidCastException, and the catch below reports it as a Lua error.
            TaskData self = (TaskData)checkSelf(l);
            // id is an int, so the int overload of pushValue is used and Lua receives a number.
            pushValue(l, self.id);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_id(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            // The new value is always read from slot 2, after self. Anything thrown while
            // converting it to int ends in the catch, and the field is left unchanged.
            checkType(l, 2, out value);
            self.id = value;
            // An assignment produces no Lua results, so every setter returns 0 on success.
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_taskname(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.taskname);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_taskname(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            string value;
            // The string overload of checkType is used here, so the Lua value must convert to a
            // string rather than an int.
            checkType(l, 2, out value);
            self.taskname = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_taskinfor(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.taskinfor);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_taskinfor(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            string value;
            // This reads slot 2 as a string for taskinfor, the same way set_taskname reads its
            // value.
            checkType(l, 2, out value);
            self.taskinfor = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_showlv(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.showlv);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_showlv(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.showlv = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_method(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.method);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_method(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.method = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_tasklv(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.tasklv);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_tasklv(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.tasklv = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_firstid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.firstid);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_firstid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.firstid = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_nextid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.nextid);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_nextid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.nextid = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_main(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.main);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_main(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.main = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_type(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.type);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_type(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.type = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_target(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.target);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_target(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.target = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_gamecoin(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.gamecoin);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_gamecoin(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.gamecoin = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_teamexp(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.teamexp);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_teamexp(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.teamexp = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_crystal(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.crystal);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_crystal(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.crystal = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_cardid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.cardid);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_cardid(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            string value;
            // Because cardid is a string, the value at slot 2 is read with the string overload,
            // not as an int like the other reward setters.
            checkType(l, 2, out value);
            self.cardid = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_icon(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.icon);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_icon(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.icon = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_addexp(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.addexp);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_addexp(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.addexp = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_pvetimes(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.pvetimes);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_pvetimes(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.pvetimes = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_go(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            pushValue(l, self.go);
            return 1;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_go(IntPtr l) {
        try {
            TaskData self = (TaskData)checkSelf(l);
            string value;
            // The value at slot 2 is read as a string for go, the last of the four string fields
            // along with taskname, taskinfor and cardid.
            checkType(l, 2, out value);
            self.go = value;
            return 0;
        } catch (Exception e) {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Registration runs in a fixed order: getTypeTable opens the TaskData type table, each
    /// addMember adds one field, and createTypeMetatable closes the table. Members added after
    /// createTypeMetatable would not be part of that table.
    /// </summary>
    public static void reg(IntPtr l) {
        // The string given here is the name under which Lua scripts see the type and call its
        // constructor.
        getTypeTable(l, "TaskData");
        // Each addMember links a Lua field name to one getter and one setter. The Lua names match
        // the C# field names exactly, so a typo here would make that field unreachable from Lua.
        addMember(l, "id", get_id, set_id, true);
        addMember(l, "taskname", get_taskname, set_taskname, true);
        addMember(l, "taskinfor", get_taskinfor, set_taskinfor, true);
        addMember(l, "showlv", get_showlv, set_showlv, true);
        addMember(l, "method", get_method, set_method, true);
        addMember(l, "tasklv", get_tasklv, set_tasklv, true);
        addMember(l, "firstid", get_firstid, set_firstid, true);
        addMember(l, "nextid", get_nextid, set_nextid, true);
        addMember(l, "main", get_main, set_main, true);
        addMember(l, "type", get_type, set_type, true);
        addMember(l, "target", get_target, set_target, true);
        addMember(l, "gamecoin", get_gamecoin, set_gamecoin, true);
        addMember(l, "teamexp", get_teamexp, set_teamexp, true);
        addMember(l, "crystal", get_crystal, set_crystal, true);
        addMember(l, "cardid", get_cardid, set_cardid, true);
        addMember(l, "icon", get_icon, set_icon, true);
        addMember(l, "addexp", get_addexp, set_addexp, true);
        addMember(l, "pvetimes", get_pvetimes, set_pvetimes, true);
        // The 19 addMember calls cover all 19 public fields of TaskData: 15 int fields and 4
        // string fields. A field added to TaskData needs its own get_ and set_ pair and a call
        // here before Lua can use it.
        addMember(l, "go", get_go, set_go, true);
        // This finishes the table opened by getTypeTable, ties it to typeof(TaskData), and
        // installs constructor, so a Lua call on the TaskData type builds a new instance.
        createTypeMetatable(l, constructor, typeof(TaskData));
    }
}
