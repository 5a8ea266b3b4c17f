/*
 * Exposes a Player object's methods and fields to Lua through SLua. Each static wrapper receives
 * the Lua state pointer and takes the Player from stack slot 1 with checkSelf. It converts the
 * remaining slots to C# values, calls the matching Player member, pushes any result, and returns
 * how many values it left for Lua. Some wrappers choose between two Player overloads, either by
 * argument count or by testing the type in slot 2, and every wrapper turns a caught exception into
 * a Lua error carrying the exception text. reg ties everything together: it opens the "Player"
 * type table, adds each wrapper as a method or as a getter/setter pair, and finally builds the
 * metatable with constructor as the way Lua creates new Player objects.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using SLua;

/// <summary>
/// The stack helpers used below (checkSelf, checkType, checkEnum, matchType, pushValue, pushEnum)
/// and the registration helpers used by reg are called unqualified, so they come through LuaObject.
/// This class holds no fields, and every member except the empty constructor is static.
/// </summary>
public class Lua_Player : LuaObject
{
    /// <summary>
    /// No wrapper in this class creates or uses an instance of it; Lua reaches Player only through
    /// the static functions that reg registers.
    /// </summary>
    public Lua_Player()
    {
    }

    /// <summary>
    /// MonoPInvokeCallback marks a static method that native Lua code calls back into;
    /// ahead-of-time builds need it to produce the native entry point, and every wrapper here
    /// carries it. This one answers Lua's call of the Player type: it builds a Player with the
    /// parameterless constructor and hands it to Lua as one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        // The same try/catch frame wraps every wrapper in this class. A C# exception must not
        // unwind through the native Lua frames that called in, so it is caught and reissued as a
        // Lua error instead.
        try
        {
            var o = new Player();
            // pushValue wraps the new object for Lua, so later method calls can pass it back in
            // slot 1, where checkSelf reads it.
            pushValue(l, o);
            // A wrapper's return value is the number of values it pushed for Lua to receive; 1
            // here means the caller gets exactly the new Player.
            return 1;
        }
        catch (Exception e)
        {
            // luaL_error raises a Lua error whose message is the full exception text, stack trace
            // included, because ToString is used rather than Message. In the Lua C API luaL_error
            // does not return normally, so the return 0 that follows only satisfies the C#
            // signature.
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes a FightHarder value in slot 2 and hands the Player result back to Lua as a single
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetNewLevelId(IntPtr l)
    {
        try
        {
            // checkSelf reads slot 1, which a Lua colon call such as obj:GetNewLevelId(x) fills
            // with the object itself; x then sits in slot 2, which is why every argument below
            // starts at index 2.
            var self = (Player) checkSelf(l);
            FightHarder a1;
            // checkEnum turns the Lua value into the FightHarder enum; as get_firstState shows
            // with pushEnum, enums travel between the two sides as integers.
            checkEnum(l, 2, out a1);
            var ret = self.GetNewLevelId(a1);
            // pushValue chooses its conversion from the C# type of ret, so the Lua type of the
            // result follows whatever Player.GetNewLevelId returns.
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Expects a boolean in slot 2 and an integer in slot 3, forwards both to Player, and reports
    /// zero results because the Player method returns nothing to pass on.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RefreshSuperMonthCard(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool a1;
            // Every argument is converted before the Player method runs, so any conversion error
            // is raised before the call and never in the middle of it.
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            // The arguments are passed in slot order: slot 2 becomes the first parameter and slot
            // 3 the second.
            self.RefreshSuperMonthCard(a1, a2);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same shape as RefreshSuperMonthCard: a boolean from slot 2 and an integer from slot 3, no
    /// results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RefreshMonthCard(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            // Values the Lua caller passes beyond slot 3 are never read, so extra arguments are
            // ignored here rather than rejected.
            self.RefreshMonthCard(a1, a2);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer from slot 2, no results. Lua looks methods up by exact, case-sensitive name, so
    /// this one must be called InitFuBenLevelInfo with a capital B, unlike the Fuben spelling of
    /// its neighbours.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int InitFuBenLevelInfo(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.InitFuBenLevelInfo(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Reads five integers from slots 2 to 6 and forwards them, returning nothing to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int SetFubenLevelInfo(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            int a3;
            checkType(l, 4, out a3);
            int a4;
            checkType(l, 5, out a4);
            int a5;
            checkType(l, 6, out a5);
            // The mapping is positional: obj:SetFubenLevelInfo(a, b, c, d, e) puts a in slot 2 and
            // e in slot 6, and they reach Player as the first through fifth parameters in that
            // order.
            self.SetFubenLevelInfo(a1, a2, a3, a4, a5);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Chooses between two Player overloads by how many arguments Lua passed, then returns that
    /// overload's result as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int IsPassFubenLevel(IntPtr l)
    {
        try
        {
            // lua_gettop counts every value on the stack, including the Player in slot 1, so argc
            // is always one more than the number of Lua arguments.
            int argc = LuaDLL.lua_gettop(l);
            // For example, obj:IsPassFubenLevel(5) gives argc 2 and runs this branch with a1 = 5;
            // obj:IsPassFubenLevel(5, 1) gives argc 3 and runs the next branch with a1 = 5 and a2
            // = 1.
            if (argc == 2)
            {
                var self = (Player) checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                var ret = self.IsPassFubenLevel(a1);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3)
            {
                var self = (Player) checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                int a2;
                checkType(l, 3, out a2);
                var ret = self.IsPassFubenLevel(a1, a2);
                pushValue(l, ret);
                return 1;
            }
            else
            {
                // Any other count, such as no arguments (argc 1) or three arguments (argc 4), ends
                // here with a Lua error, and Player is not called.
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Two integers from slots 2 and 3 go to Player in that order, and the single result is
    /// returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetFubenLevelRemainNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.GetFubenLevelRemainNum(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards two integers and returns one value; swapping the Lua arguments swaps the Player
    /// parameters, since nothing here reorders them.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetFubenLevel(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.GetFubenLevel(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer from slot 2 in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetNewFubenLevel(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetNewFubenLevel(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Picks between two Player overloads by the type of the value in slot 2, not by how many
    /// arguments there are, and returns nothing to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int InitPlayerData(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            // The tests run in order and the first one that accepts the argument picks the
            // overload, so a value that could pass both tests always goes to the JsonData version
            // here.
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.InitPlayerData(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                // Reached only when the JsonData test failed and the string test passed; the
                // Player overload that takes a string does the work.
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.InitPlayerData(a1);
                return 0;
            }
            else
            {
                // Reached when neither test accepts the argument; the Player method is not called,
                // and the message names no type.
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Two booleans from slots 2 and 3, passed in order; nothing is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int SetAllBagIsMyHero(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool a1;
            checkType(l, 2, out a1);
            bool a2;
            checkType(l, 3, out a2);
            self.SetAllBagIsMyHero(a1, a2);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Converts slot 2 to LitJson.JsonData and forwards it; there is no string alternative here,
    /// unlike the wrappers that test the argument type first.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RefreshYZCoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.RefreshYZCoin(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData argument. The name starts with a lower-case c, and Lua must call it
    /// with exactly that spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int createPlayer(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.createPlayer(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes no arguments beyond the Player and returns the Player result as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int HaveGuild(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.HaveGuild();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; Player's result is pushed back as the single return value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int BuyPower(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.BuyPower();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result, built exactly like BuyPower.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int BuyArena(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.BuyArena();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Reads an integer from slot 2 and returns Player's result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int BuySkillPoint(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.BuySkillPoint(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result. Lua calls it as BuyRotEgg, the exact spelling registered in reg.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int BuyRotEgg(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.BuyRotEgg();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Chooses the JsonData or the string overload of addHero from the type in slot 2, testing
    /// JsonData first; nothing is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addHero(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                // The JsonData branch wins whenever both tests would accept the argument, because
                // it is tried first.
                self.addHero(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.addHero(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Like addHero but tested in the opposite order: string first, then JsonData. A value
    /// acceptable to both therefore goes to the string overload here, while addHero would send the
    /// same value to JsonData.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initHero(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            // Reordering these two tests would change which overload receives an argument that
            // both of them accept.
            if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.initHero(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.initHero(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Converts slot 2 to JsonData, forwards it, and returns the Player result to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initSingleHero(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            var ret = self.initSingleHero(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Type-dispatched like InitPlayerData: JsonData is tried first, then string; no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initItems(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.initItems(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.initItems(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same dispatch order as initItems, JsonData before string, for Player.addItems.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addItems(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.addItems(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.addItems(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards a single JsonData argument with no type test; a non-matching argument is left to
    /// checkType to reject.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UpdateItemByJsonArray(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.UpdateItemByJsonArray(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one integer and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addItemsOne(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.addItemsOne(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Dispatches on the type of slot 2 between a Player.medals object and JsonData, with
    /// Player.medals tested first; no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int AddOrnament(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            // Player.medals is a type nested inside Player. A Lua value qualifies here only if it
            // can be read back as that C# type, which usually means an object that came from C#
            // earlier.
            if (matchType(l, argc, 2, typeof (Player.medals)))
            {
                var self = (Player) checkSelf(l);
                Player.medals a1;
                checkType(l, 2, out a1);
                self.AddOrnament(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.AddOrnament(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same two-way dispatch as AddOrnament, medals object first and JsonData second, for
    /// Player.AddMedals.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int AddMedals(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (Player.medals)))
            {
                var self = (Player) checkSelf(l);
                Player.medals a1;
                checkType(l, 2, out a1);
                self.AddMedals(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.AddMedals(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Accepts only a Player.medals object in slot 2; unlike AddOrnament there is no JsonData
    /// alternative.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UpdateOrnament(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Player.medals a1;
            checkType(l, 2, out a1);
            self.UpdateOrnament(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards a Player.medals object from slot 2 to UpdateMedals, without a type test.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UpdateMedals(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Player.medals a1;
            checkType(l, 2, out a1);
            self.UpdateMedals(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UseItemOne(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.UseItemOne(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Two integers in slot order, one result back.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int SetItemNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.SetItemNum(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Reads two integers and returns what Player.UseItems returns.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UseItems(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.UseItems(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Looks up by the integer in slot 2 and returns Player's answer as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetItemNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetItemNum(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer argument and one result; fuhuaEgg is the exact name Lua must use.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int fuhuaEgg(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.fuhuaEgg(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Type dispatch with JsonData tried first and string second, for InitSouls; nothing is
    /// returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int InitSouls(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.InitSouls(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.InitSouls(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same JsonData-then-string dispatch as InitSouls, for addSouls.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addSouls(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.addSouls(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.addSouls(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// JsonData-then-string dispatch for addPet; the order matches addHero.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addPet(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.addPet(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.addPet(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// String-then-JsonData dispatch, the same order as initHero and the reverse of addPet.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initPet(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.initPet(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.initPet(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Converts slot 2 to JsonData and returns the Player result, mirroring initSingleHero.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initSinglePet(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            var ret = self.initSinglePet(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int BuyChapters(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.BuyChapters(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// JsonData tried first, then string, with no results, for initEggs.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int initEggs(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.initEggs(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.initEggs(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same dispatch order as initEggs, for addEggs.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int addEggs(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof (LitJson.JsonData)))
            {
                var self = (Player) checkSelf(l);
                LitJson.JsonData a1;
                checkType(l, 2, out a1);
                self.addEggs(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof (string)))
            {
                var self = (Player) checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.addEggs(a1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes nothing beyond the Player and returns nothing. Because it reads no other slot, any
    /// extra arguments a Lua caller passes are ignored.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int stateUpdate(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.stateUpdate();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results; all the work is inside Player.ReqNotice.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ReqNotice(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.ReqNotice();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int OpenMail(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.OpenMail();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Accepts a Lua callback in slot 2 and passes it to Player as a System.Action; nothing is
    /// returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ReqTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Action a1;
            // checkDelegate turns the value in slot 2 into a C# Action, so Player can store or
            // invoke it later without knowing it came from Lua.
            LuaDelegation.checkDelegate(l, 2, out a1);
            self.ReqTask(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one integer and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int HandleNotice(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.HandleNotice(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; the Player result is returned as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int HasFinishTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.HasFinishTask();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData value from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UpdateTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.UpdateTask(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one integer; no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RemoveTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.RemoveTask(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int CalOtherFightingValue(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.CalOtherFightingValue();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one integer. The registered name keeps this exact spelling, so Lua must use
    /// UseUpdateEquipDengjieMatrial as written.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UseUpdateEquipDengjieMatrial(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.UseUpdateEquipDengjieMatrial(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData value and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int AddRewards(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.AddRewards(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData value and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int UpdatePlayerBags(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.UpdatePlayerBags(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; whatever object Player builds is pushed back as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int CreateZhanChangCommitData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.CreateZhanChangCommitData();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Checks by the integer id in slot 2 and returns Player's result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int HaveItem(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.HaveItem(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetNumByBags(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetNumByBags(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Two integers, passed in slot order; no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int AddBagNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            self.AddBagNum(a1, a2);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result. Lua must use the spelling NeedRefreshChekin, which differs from
    /// the Checkin spelling of the neighbouring methods.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedRefreshChekin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedRefreshChekin();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RefreshCheckin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.RefreshCheckin();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ResetCheckin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.ResetCheckin();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int Checkin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.Checkin();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData value from slot 2; nothing is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int AddJJCBattledFormation(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.AddJJCBattledFormation(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetQianChengTaDeadHeroNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetQianChengTaDeadHeroNum(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetDeadHeroNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetDeadHeroNum(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetTuiTuTotalCombalValue(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.GetTuiTuTotalCombalValue();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetTuiTuTotalAtk(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.GetTuiTuTotalAtk();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; Player's result is returned as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int CheckLocalMailIsAllRead(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.CheckLocalMailIsAllRead();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Reads three arguments of different types: JsonData from slot 2, an integer from slot 3 and a
    /// boolean from slot 4. It forwards them in that order and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ParseJsonDataToSkill(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            bool a3;
            checkType(l, 4, out a3);
            // A Lua call must supply them in this order, obj:ParseJsonDataToSkill(json, n, flag),
            // because each slot is converted to a fixed type.
            self.ParseJsonDataToSkill(a1, a2, a3);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterHeiShi(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterHeiShi();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowHeiShiPkNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowHeiShiPkNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterZhanChangRom(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterZhanChangRom();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowZhanChangNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowZhanChangNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterAoShanRom(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterAoShanRom();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowAoShanNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowAoShanNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterWuQiKu(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterWuQiKu();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowWuQiKuNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowWuQiKuNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterBomRom(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterBomRom();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowBomNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowBomNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments and no results.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int EnterXuKongRom(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            self.EnterXuKongRom();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int NeedShowXuKongNewTips(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.NeedShowXuKongNewTips();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetOrnamentCountById(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetOrnamentCountById(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Removes by the integer in slot 2 and returns Player's result as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RemoveOrnament(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.RemoveOrnament(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in; the value Player returns is pushed as is.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetOrnament(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetOrnament(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same shape as GetOrnament, but calls GetOrnamentByGuid with the integer from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetOrnamentByGuid(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetOrnamentByGuid(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same shape again, calling GetOrnamentByIndex with the integer from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetOrnamentByIndex(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetOrnamentByIndex(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetMedalsItemById(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetMedalsItemById(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetMedalsItemByGuid(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetMedalsItemByGuid(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetMedalsItemByHeroId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetMedalsItemByHeroId(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in, one result out.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetMedalsCountById(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.GetMedalsCountById(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// One integer in; Player's result comes back as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int RemoveMedal(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            var ret = self.RemoveMedal(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; the result is narrowed to float before it is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetTotalHeroAndPetFightValueReCalc(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.GetTotalHeroAndPetFightValueReCalc();
            // Whatever numeric type Player returns, Lua receives it as a float. A float holds
            // whole numbers exactly only up to 16777216, so a total of 16777217 would arrive in
            // Lua as 16777216.
            pushValue(l, (float) ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same as the ReCalc variant: no arguments, and the result is narrowed to float.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetTotalHeroAndPetFightValue(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.GetTotalHeroAndPetFightValue();
            // The float cast applies here too, so very large totals lose their lowest digits on
            // the way to Lua.
            pushValue(l, (float) ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Two integers in slot order, one result back.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int CreateHeroFightJsonData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.CreateHeroFightJsonData(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Count-based dispatch like IsPassFubenLevel: one integer argument (argc 2) or two (argc 3)
    /// select the matching Player overload, and any other count is a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetSendParamSingleHeroFightJson(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            // Example: obj:GetSendParamSingleHeroFightJson(7) gives argc 2 and calls the
            // one-parameter overload with 7.
            if (argc == 2)
            {
                var self = (Player) checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                var ret = self.GetSendParamSingleHeroFightJson(a1);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3)
            {
                var self = (Player) checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                int a2;
                checkType(l, 3, out a2);
                var ret = self.GetSendParamSingleHeroFightJson(a1, a2);
                pushValue(l, ret);
                return 1;
            }
            else
            {
                // Reached with no arguments or with more than two; Player is not called.
                LuaDLL.luaL_error(l, "No matched override function to call");
                return 0;
            }
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// No arguments; the value Player returns is pushed as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int GetSendParamAllHeroAndPetFightJson(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            var ret = self.GetSendParamAllHeroAndPetFightJson();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards one JsonData value. Lua must use the spelling SendFigtValue2Sever exactly as
    /// registered.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int SendFigtValue2Sever(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            LitJson.JsonData a1;
            checkType(l, 2, out a1);
            self.SendFigtValue2Sever(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Wraps the static Player.ParseJsonToData, so it has no checkSelf call and reads its only
    /// argument from slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ParseJsonToData_s(IntPtr l)
    {
        try
        {
            LitJson.JsonData a1;
            // Slot 1 holds the JsonData itself, because a call on the type carries no Player
            // object ahead of it.
            checkType(l, 1, out a1);
            var ret = Player.ParseJsonToData(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Static wrapper like ParseJsonToData_s: the JsonData comes from slot 1 and
    /// Player.ParseMedalsJsonToData's result is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int ParseMedalsJsonToData_s(IntPtr l)
    {
        try
        {
            LitJson.JsonData a1;
            checkType(l, 1, out a1);
            var ret = Player.ParseMedalsJsonToData(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The get_/set_ pair for the firstLogin field. Getters push the current value as one result;
    /// setters read the value assigned in Lua from slot 2, store it, and return nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_firstLogin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.firstLogin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_firstLogin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // For a property assignment obj.firstLogin = v, the object is in slot 1 and v in slot
            // 2; here v must convert to a boolean.
            checkType(l, 2, out v);
            self.firstLogin = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for worldpowertimes, pushed as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_worldpowertimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.worldpowertimes);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_worldpowertimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // worldpowertimes is assigned an integer read from slot 2.
            checkType(l, 2, out v);
            self.worldpowertimes = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for worldpower.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_worldpower(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.worldpower);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_worldpower(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // worldpower takes an integer from slot 2.
            checkType(l, 2, out v);
            self.worldpower = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for oldrolegift.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_oldrolegift(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.oldrolegift);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_oldrolegift(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // oldrolegift is set from a boolean in slot 2.
            checkType(l, 2, out v);
            self.oldrolegift = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for oldrolebuygift.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_oldrolebuygift(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.oldrolebuygift);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_oldrolebuygift(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // oldrolebuygift is set from a boolean in slot 2.
            checkType(l, 2, out v);
            self.oldrolebuygift = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for doubleReward.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_doubleReward(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.doubleReward);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_doubleReward(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // doubleReward is set from a boolean in slot 2.
            checkType(l, 2, out v);
            self.doubleReward = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for openserverday.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_openserverday(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.openserverday);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_openserverday(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // openserverday takes an integer from slot 2.
            checkType(l, 2, out v);
            self.openserverday = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for firstState, whose type is the FirstTopUpScript.firsttoup enum.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_firstState(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            // pushEnum sends the enum as its integer value, so Lua sees a number, not a name.
            pushEnum(l, (int) self.firstState);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter for firstState: the integer from Lua is converted back to the enum.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_firstState(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            FirstTopUpScript.firsttoup v;
            // checkEnum maps the number in slot 2 onto FirstTopUpScript.firsttoup; it is the
            // counterpart of the pushEnum call in the getter.
            checkEnum(l, 2, out v);
            self.firstState = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for canUpisCheckinValue.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_canUpisCheckinValue(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.canUpisCheckinValue);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_canUpisCheckinValue(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // canUpisCheckinValue is set from a boolean in slot 2.
            checkType(l, 2, out v);
            self.canUpisCheckinValue = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for totalprice.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_totalprice(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.totalprice);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_totalprice(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // totalprice takes an integer from slot 2.
            checkType(l, 2, out v);
            self.totalprice = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for firsttoupGetReward.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_firsttoupGetReward(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.firsttoupGetReward);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_firsttoupGetReward(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            bool v;
            // firsttoupGetReward is set from a boolean in slot 2.
            checkType(l, 2, out v);
            self.firsttoupGetReward = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for pktimes.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_pktimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.pktimes);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_pktimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // pktimes takes an integer from slot 2.
            checkType(l, 2, out v);
            self.pktimes = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for smalltimes.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_smalltimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.smalltimes);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_smalltimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // smalltimes takes an integer from slot 2.
            checkType(l, 2, out v);
            self.smalltimes = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for JsonShopData, a List of LitJson.JsonData pushed as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_JsonShopData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.JsonShopData);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter for JsonShopData: whatever checkType builds from slot 2 replaces the whole list at
    /// once, rather than adding to it.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_JsonShopData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            List<LitJson.JsonData> v;
            checkType(l, 2, out v);
            self.JsonShopData = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for JsonMailData, a List of JsonData.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_JsonMailData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.JsonMailData);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces the whole JsonMailData list with the converted value from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_JsonMailData(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            List<LitJson.JsonData> v;
            checkType(l, 2, out v);
            self.JsonMailData = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_Ornament, a dictionary from integer keys to Player.medals objects.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_Ornament(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_Ornament);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces the entire Bag_Ornament dictionary; entries are not merged.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_Ornament(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Player.medals> v;
            checkType(l, 2, out v);
            self.Bag_Ornament = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_Medals, the same dictionary shape as Bag_Ornament.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_Medals(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_Medals);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces the entire Bag_Medals dictionary with the one converted from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_Medals(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Player.medals> v;
            checkType(l, 2, out v);
            self.Bag_Medals = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_heroes, a dictionary from integer keys to Hero.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_heroes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_heroes);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that swaps in a new Bag_heroes dictionary from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_heroes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Hero> v;
            checkType(l, 2, out v);
            self.Bag_heroes = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_pets, a dictionary from integer keys to Pet.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_pets(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_pets);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that swaps in a new Bag_pets dictionary.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_pets(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Pet> v;
            checkType(l, 2, out v);
            self.Bag_pets = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_props, a dictionary from integer keys to Props.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_props(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_props);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that swaps in a new Bag_props dictionary.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_props(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Props> v;
            checkType(l, 2, out v);
            self.Bag_props = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for EggDic, a dictionary from integer keys to Player.Egg.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_EggDic(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.EggDic);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that swaps in a new EggDic dictionary.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_EggDic(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Player.Egg> v;
            checkType(l, 2, out v);
            self.EggDic = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Bag_souls, which uses Props as its value type, like Bag_props.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Bag_souls(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Bag_souls);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that swaps in a new Bag_souls dictionary of Props.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Bag_souls(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Dictionary<int, Props> v;
            checkType(l, 2, out v);
            self.Bag_souls = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for redPoints, a List of the nested Player.redPointType type.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_redPoints(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.redPoints);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces the redPoints list with the converted value from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_redPoints(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            List<Player.redPointType> v;
            checkType(l, 2, out v);
            self.redPoints = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for JJCBattledFormation, a List of integers.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_JJCBattledFormation(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.JJCBattledFormation);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces JJCBattledFormation with a List&lt;int&gt; built from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_JJCBattledFormation(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            List<int> v;
            checkType(l, 2, out v);
            self.JJCBattledFormation = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for eggWar, a Player.EggWar object.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_eggWar(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.eggWar);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces eggWar with a Player.EggWar read from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_eggWar(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            Player.EggWar v;
            checkType(l, 2, out v);
            self.eggWar = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for UseTotalCrystal.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_UseTotalCrystal(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.UseTotalCrystal);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_UseTotalCrystal(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // UseTotalCrystal takes an integer from slot 2.
            checkType(l, 2, out v);
            self.UseTotalCrystal = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for lastPower.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_lastPower(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.lastPower);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_lastPower(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // lastPower takes an integer from slot 2.
            checkType(l, 2, out v);
            self.lastPower = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for taskGameTask, a List of GameTask.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_taskGameTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.taskGameTask);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Setter that replaces the taskGameTask list with the converted value from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_taskGameTask(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            List<GameTask> v;
            checkType(l, 2, out v);
            self.taskGameTask = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for yzcoin.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_yzcoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.yzcoin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_yzcoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // yzcoin takes an integer from slot 2.
            checkType(l, 2, out v);
            self.yzcoin = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for ZoneId. It has no set_ wrapper, and reg registers it with a null setter, so it is
    /// read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_ZoneId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.ZoneId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for GoblinCoin.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_GoblinCoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.GoblinCoin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_GoblinCoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // GoblinCoin takes an integer from slot 2.
            checkType(l, 2, out v);
            self.GoblinCoin = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for RCoin.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_RCoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.RCoin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_RCoin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // RCoin takes an integer from slot 2.
            checkType(l, 2, out v);
            self.RCoin = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter only: refreshZhanChangCount is registered with a null setter, so Lua can read it but
    /// not assign it through this binding.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_refreshZhanChangCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.refreshZhanChangCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; isCheckin has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_isCheckin(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.isCheckin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; checkinTime has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_checkinTime(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.checkinTime);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; checkinCount has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_checkinCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.checkinCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for Blackpktimes.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_Blackpktimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.Blackpktimes);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_Blackpktimes(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // Blackpktimes takes an integer from slot 2.
            checkType(l, 2, out v);
            self.Blackpktimes = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for ADDEXP.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_ADDEXP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.ADDEXP);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_ADDEXP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // ADDEXP takes an integer from slot 2.
            checkType(l, 2, out v);
            self.ADDEXP = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for HEADID.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_HEADID(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.HEADID);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_HEADID(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // HEADID takes an integer from slot 2.
            checkType(l, 2, out v);
            self.HEADID = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; EasyNewPassLevelId is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_EasyNewPassLevelId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.EasyNewPassLevelId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; EasyNewLevelId is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_EasyNewLevelId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.EasyNewLevelId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; HardNewLevelId is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_HardNewLevelId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.HardNewLevelId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; IsSuperMonthCard has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_IsSuperMonthCard(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.IsSuperMonthCard);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; SuperMonthCardDay has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_SuperMonthCardDay(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.SuperMonthCardDay);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; IsMonthCard has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_IsMonthCard(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.IsMonthCard);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; MonthCardDay has no setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_MonthCardDay(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.MonthCardDay);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for VIP.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_VIP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.VIP);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_VIP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // VIP takes an integer from slot 2.
            checkType(l, 2, out v);
            self.VIP = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; RoleID is registered with a null setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_RoleID(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.RoleID);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for UID.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_UID(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.UID);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_UID(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // UID takes an integer from slot 2.
            checkType(l, 2, out v);
            self.UID = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for NAME.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_NAME(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.NAME);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_NAME(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            string v;
            // NAME is the one scalar field here set from a Lua string rather than a number or a
            // boolean.
            checkType(l, 2, out v);
            self.NAME = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for LV.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_LV(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.LV);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_LV(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // LV takes an integer from slot 2.
            checkType(l, 2, out v);
            self.LV = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for TOTALWINCOUNT.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_TOTALWINCOUNT(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.TOTALWINCOUNT);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_TOTALWINCOUNT(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // TOTALWINCOUNT takes an integer from slot 2.
            checkType(l, 2, out v);
            self.TOTALWINCOUNT = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for COIN.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_COIN(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.COIN);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_COIN(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // COIN takes an integer from slot 2.
            checkType(l, 2, out v);
            self.COIN = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for POWER.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_POWER(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.POWER);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_POWER(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // POWER takes an integer from slot 2.
            checkType(l, 2, out v);
            self.POWER = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; MAXPOWER has no setter, unlike POWER.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_MAXPOWER(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.MAXPOWER);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for CRYSTAL.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_CRYSTAL(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.CRYSTAL);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_CRYSTAL(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // CRYSTAL takes an integer from slot 2.
            checkType(l, 2, out v);
            self.CRYSTAL = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for EXP.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_EXP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.EXP);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_EXP(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // EXP takes an integer from slot 2.
            checkType(l, 2, out v);
            self.EXP = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for ZHANGCHANGCOIN.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_ZHANGCHANGCOIN(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.ZHANGCHANGCOIN);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_ZHANGCHANGCOIN(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // ZHANGCHANGCOIN takes an integer from slot 2.
            checkType(l, 2, out v);
            self.ZHANGCHANGCOIN = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for MAXOPENSLOTNUM.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_MAXOPENSLOTNUM(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.MAXOPENSLOTNUM);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_MAXOPENSLOTNUM(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // MAXOPENSLOTNUM takes an integer from slot 2.
            checkType(l, 2, out v);
            self.MAXOPENSLOTNUM = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for RANK.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_RANK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.RANK);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_RANK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // RANK takes an integer from slot 2.
            checkType(l, 2, out v);
            self.RANK = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for LASTRANK.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_LASTRANK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.LASTRANK);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_LASTRANK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // LASTRANK takes an integer from slot 2.
            checkType(l, 2, out v);
            self.LASTRANK = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for RANKRECORD.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_RANKRECORD(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.RANKRECORD);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_RANKRECORD(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // RANKRECORD takes an integer from slot 2.
            checkType(l, 2, out v);
            self.RANKRECORD = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for TOTALATK.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_TOTALATK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.TOTALATK);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_TOTALATK(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // TOTALATK takes an integer from slot 2.
            checkType(l, 2, out v);
            self.TOTALATK = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for TITLE.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_TITLE(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.TITLE);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_TITLE(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // TITLE takes an integer from slot 2.
            checkType(l, 2, out v);
            self.TITLE = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for PVPPOPULARITY.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_PVPPOPULARITY(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.PVPPOPULARITY);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_PVPPOPULARITY(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // PVPPOPULARITY takes an integer from slot 2.
            checkType(l, 2, out v);
            self.PVPPOPULARITY = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for HONOR.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_HONOR(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.HONOR);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_HONOR(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // HONOR takes an integer from slot 2.
            checkType(l, 2, out v);
            self.HONOR = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for FIGHTSWEEPTIMES.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_FIGHTSWEEPTIMES(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.FIGHTSWEEPTIMES);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_FIGHTSWEEPTIMES(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // FIGHTSWEEPTIMES takes an integer from slot 2.
            checkType(l, 2, out v);
            self.FIGHTSWEEPTIMES = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for TeachId.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_TeachId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.TeachId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_TeachId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // TeachId takes an integer from slot 2.
            checkType(l, 2, out v);
            self.TeachId = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for FubenId.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_FubenId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.FubenId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_FubenId(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // FubenId takes an integer from slot 2.
            checkType(l, 2, out v);
            self.FubenId = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; buyPowerCount is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_buyPowerCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.buyPowerCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; buyArenaCount is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_buyArenaCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.buyArenaCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; buySkillPointCount is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_buySkillPointCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.buySkillPointCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Read-only from Lua; buyRobEggCount is registered without a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_buyRobEggCount(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.buyRobEggCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for changeNameNum.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_changeNameNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.changeNameNum);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_changeNameNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // changeNameNum takes an integer from slot 2.
            checkType(l, 2, out v);
            self.changeNameNum = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Getter for arenaResetTimeNum.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int get_arenaResetTimeNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            pushValue(l, self.arenaResetTimeNum);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    public static int set_arenaResetTimeNum(IntPtr l)
    {
        try
        {
            var self = (Player) checkSelf(l);
            int v;
            // arenaResetTimeNum takes an integer from slot 2.
            checkType(l, 2, out v);
            self.arenaResetTimeNum = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Registers everything above on the Lua state passed in. The order of steps matters: the type
    /// table is opened first, methods and properties are added to it, and the metatable is created
    /// last. A wrapper left out of this list stays unreachable from Lua even though it compiles.
    /// </summary>
    public static void reg(IntPtr l)
    {
        // Opens the table under the name "Player"; every addMember call that follows adds to this
        // table, so it must run first.
        getTypeTable(l, "Player");
        // The single-argument addMember form registers a wrapper under its own C# method name, so
        // renaming a wrapper renames what Lua must call.
        addMember(l, GetNewLevelId);
        addMember(l, RefreshSuperMonthCard);
        addMember(l, RefreshMonthCard);
        addMember(l, InitFuBenLevelInfo);
        addMember(l, SetFubenLevelInfo);
        addMember(l, IsPassFubenLevel);
        addMember(l, GetFubenLevelRemainNum);
        addMember(l, GetFubenLevel);
        addMember(l, GetNewFubenLevel);
        addMember(l, InitPlayerData);
        addMember(l, SetAllBagIsMyHero);
        addMember(l, RefreshYZCoin);
        addMember(l, createPlayer);
        addMember(l, HaveGuild);
        addMember(l, BuyPower);
        addMember(l, BuyArena);
        addMember(l, BuySkillPoint);
        addMember(l, BuyRotEgg);
        addMember(l, addHero);
        addMember(l, initHero);
        addMember(l, initSingleHero);
        addMember(l, initItems);
        addMember(l, addItems);
        addMember(l, UpdateItemByJsonArray);
        addMember(l, addItemsOne);
        addMember(l, AddOrnament);
        addMember(l, AddMedals);
        addMember(l, UpdateOrnament);
        addMember(l, UpdateMedals);
        addMember(l, UseItemOne);
        addMember(l, SetItemNum);
        addMember(l, UseItems);
        addMember(l, GetItemNum);
        addMember(l, fuhuaEgg);
        addMember(l, InitSouls);
        addMember(l, addSouls);
        addMember(l, addPet);
        addMember(l, initPet);
        addMember(l, initSinglePet);
        addMember(l, BuyChapters);
        addMember(l, initEggs);
        addMember(l, addEggs);
        addMember(l, stateUpdate);
        addMember(l, ReqNotice);
        addMember(l, OpenMail);
        addMember(l, ReqTask);
        addMember(l, HandleNotice);
        addMember(l, HasFinishTask);
        addMember(l, UpdateTask);
        addMember(l, RemoveTask);
        addMember(l, CalOtherFightingValue);
        addMember(l, UseUpdateEquipDengjieMatrial);
        addMember(l, AddRewards);
        addMember(l, UpdatePlayerBags);
        addMember(l, CreateZhanChangCommitData);
        addMember(l, HaveItem);
        addMember(l, GetNumByBags);
        addMember(l, AddBagNum);
        addMember(l, NeedRefreshChekin);
        addMember(l, RefreshCheckin);
        addMember(l, ResetCheckin);
        addMember(l, Checkin);
        addMember(l, AddJJCBattledFormation);
        addMember(l, GetQianChengTaDeadHeroNum);
        addMember(l, GetDeadHeroNum);
        addMember(l, GetTuiTuTotalCombalValue);
        addMember(l, GetTuiTuTotalAtk);
        addMember(l, CheckLocalMailIsAllRead);
        addMember(l, ParseJsonDataToSkill);
        addMember(l, EnterHeiShi);
        addMember(l, NeedShowHeiShiPkNewTips);
        addMember(l, EnterZhanChangRom);
        addMember(l, NeedShowZhanChangNewTips);
        addMember(l, EnterAoShanRom);
        addMember(l, NeedShowAoShanNewTips);
        addMember(l, EnterWuQiKu);
        addMember(l, NeedShowWuQiKuNewTips);
        addMember(l, EnterBomRom);
        addMember(l, NeedShowBomNewTips);
        addMember(l, EnterXuKongRom);
        addMember(l, NeedShowXuKongNewTips);
        addMember(l, GetOrnamentCountById);
        addMember(l, RemoveOrnament);
        addMember(l, GetOrnament);
        addMember(l, GetOrnamentByGuid);
        addMember(l, GetOrnamentByIndex);
        addMember(l, GetMedalsItemById);
        addMember(l, GetMedalsItemByGuid);
        addMember(l, GetMedalsItemByHeroId);
        addMember(l, GetMedalsCountById);
        addMember(l, RemoveMedal);
        addMember(l, GetTotalHeroAndPetFightValueReCalc);
        addMember(l, GetTotalHeroAndPetFightValue);
        addMember(l, CreateHeroFightJsonData);
        addMember(l, GetSendParamSingleHeroFightJson);
        addMember(l, GetSendParamAllHeroAndPetFightJson);
        addMember(l, SendFigtValue2Sever);
        // These two wrappers read no self and take their argument from slot 1, so Lua calls them
        // on the type rather than on a Player object.
        addMember(l, ParseJsonToData_s);
        addMember(l, ParseMedalsJsonToData_s);
        // The property form gives the Lua-side name, the getter and the setter; the final true
        // marks it as an instance member, read from a Player object.
        addMember(l, "firstLogin", get_firstLogin, set_firstLogin, true);
        addMember(l, "worldpowertimes", get_worldpowertimes, set_worldpowertimes, true);
        addMember(l, "worldpower", get_worldpower, set_worldpower, true);
        addMember(l, "oldrolegift", get_oldrolegift, set_oldrolegift, true);
        addMember(l, "oldrolebuygift", get_oldrolebuygift, set_oldrolebuygift, true);
        addMember(l, "doubleReward", get_doubleReward, set_doubleReward, true);
        addMember(l, "openserverday", get_openserverday, set_openserverday, true);
        addMember(l, "firstState", get_firstState, set_firstState, true);
        addMember(l, "canUpisCheckinValue", get_canUpisCheckinValue, set_canUpisCheckinValue, true);
        addMember(l, "totalprice", get_totalprice, set_totalprice, true);
        addMember(l, "firsttoupGetReward", get_firsttoupGetReward, set_firsttoupGetReward, true);
        addMember(l, "pktimes", get_pktimes, set_pktimes, true);
        addMember(l, "smalltimes", get_smalltimes, set_smalltimes, true);
        addMember(l, "JsonShopData", get_JsonShopData, set_JsonShopData, true);
        addMember(l, "JsonMailData", get_JsonMailData, set_JsonMailData, true);
        addMember(l, "Bag_Ornament", get_Bag_Ornament, set_Bag_Ornament, true);
        addMember(l, "Bag_Medals", get_Bag_Medals, set_Bag_Medals, true);
        addMember(l, "Bag_heroes", get_Bag_heroes, set_Bag_heroes, true);
        addMember(l, "Bag_pets", get_Bag_pets, set_Bag_pets, true);
        addMember(l, "Bag_props", get_Bag_props, set_Bag_props, true);
        addMember(l, "EggDic", get_EggDic, set_EggDic, true);
        addMember(l, "Bag_souls", get_Bag_souls, set_Bag_souls, true);
        addMember(l, "redPoints", get_redPoints, set_redPoints, true);
        addMember(l, "JJCBattledFormation", get_JJCBattledFormation, set_JJCBattledFormation, true);
        addMember(l, "eggWar", get_eggWar, set_eggWar, true);
        addMember(l, "UseTotalCrystal", get_UseTotalCrystal, set_UseTotalCrystal, true);
        addMember(l, "lastPower", get_lastPower, set_lastPower, true);
        addMember(l, "taskGameTask", get_taskGameTask, set_taskGameTask, true);
        addMember(l, "yzcoin", get_yzcoin, set_yzcoin, true);
        // A null setter registers a getter only. ZoneId and the other entries below that pass null
        // can be read but not assigned from Lua through this table.
        addMember(l, "ZoneId", get_ZoneId, null, true);
        addMember(l, "GoblinCoin", get_GoblinCoin, set_GoblinCoin, true);
        addMember(l, "RCoin", get_RCoin, set_RCoin, true);
        addMember(l, "refreshZhanChangCount", get_refreshZhanChangCount, null, true);
        addMember(l, "isCheckin", get_isCheckin, null, true);
        addMember(l, "checkinTime", get_checkinTime, null, true);
        addMember(l, "checkinCount", get_checkinCount, null, true);
        addMember(l, "Blackpktimes", get_Blackpktimes, set_Blackpktimes, true);
        addMember(l, "ADDEXP", get_ADDEXP, set_ADDEXP, true);
        addMember(l, "HEADID", get_HEADID, set_HEADID, true);
        addMember(l, "EasyNewPassLevelId", get_EasyNewPassLevelId, null, true);
        addMember(l, "EasyNewLevelId", get_EasyNewLevelId, null, true);
        addMember(l, "HardNewLevelId", get_HardNewLevelId, null, true);
        addMember(l, "IsSuperMonthCard", get_IsSuperMonthCard, null, true);
        addMember(l, "SuperMonthCardDay", get_SuperMonthCardDay, null, true);
        addMember(l, "IsMonthCard", get_IsMonthCard, null, true);
        addMember(l, "MonthCardDay", get_MonthCardDay, null, true);
        addMember(l, "VIP", get_VIP, set_VIP, true);
        addMember(l, "RoleID", get_RoleID, null, true);
        addMember(l, "UID", get_UID, set_UID, true);
        addMember(l, "NAME", get_NAME, set_NAME, true);
        addMember(l, "LV", get_LV, set_LV, true);
        addMember(l, "TOTALWINCOUNT", get_TOTALWINCOUNT, set_TOTALWINCOUNT, true);
        addMember(l, "COIN", get_COIN, set_COIN, true);
        addMember(l, "POWER", get_POWER, set_POWER, true);
        addMember(l, "MAXPOWER", get_MAXPOWER, null, true);
        addMember(l, "CRYSTAL", get_CRYSTAL, set_CRYSTAL, true);
        addMember(l, "EXP", get_EXP, set_EXP, true);
        addMember(l, "ZHANGCHANGCOIN", get_ZHANGCHANGCOIN, set_ZHANGCHANGCOIN, true);
        addMember(l, "MAXOPENSLOTNUM", get_MAXOPENSLOTNUM, set_MAXOPENSLOTNUM, true);
        addMember(l, "RANK", get_RANK, set_RANK, true);
        addMember(l, "LASTRANK", get_LASTRANK, set_LASTRANK, true);
        addMember(l, "RANKRECORD", get_RANKRECORD, set_RANKRECORD, true);
        addMember(l, "TOTALATK", get_TOTALATK, set_TOTALATK, true);
        addMember(l, "TITLE", get_TITLE, set_TITLE, true);
        addMember(l, "PVPPOPULARITY", get_PVPPOPULARITY, set_PVPPOPULARITY, true);
        addMember(l, "HONOR", get_HONOR, set_HONOR, true);
        addMember(l, "FIGHTSWEEPTIMES", get_FIGHTSWEEPTIMES, set_FIGHTSWEEPTIMES, true);
        addMember(l, "TeachId", get_TeachId, set_TeachId, true);
        addMember(l, "FubenId", get_FubenId, set_FubenId, true);
        addMember(l, "buyPowerCount", get_buyPowerCount, null, true);
        addMember(l, "buyArenaCount", get_buyArenaCount, null, true);
        addMember(l, "buySkillPointCount", get_buySkillPointCount, null, true);
        addMember(l, "buyRobEggCount", get_buyRobEggCount, null, true);
        addMember(l, "changeNameNum", get_changeNameNum, set_changeNameNum, true);
        addMember(l, "arenaResetTimeNum", get_arenaResetTimeNum, set_arenaResetTimeNum, true);
        // Finishes the type by building its metatable from the table filled above, with
        // constructor as the function behind a Lua call of Player. It must come after every
        // addMember call.
        createTypeMetatable(l, constructor, typeof (Player));
    }
}
