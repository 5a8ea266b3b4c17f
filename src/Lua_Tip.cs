/*
 * Lets Lua scripts use the Tip component through SLua: each static method is a Lua C callback that
 * reads its arguments from the Lua stack at l, calls into Tip, pushes any result and returns how
 * many values it pushed. Create_s and Close_s forward to Tip's static methods, and the get_/set_
 * pairs read or write eleven Tip members on an instance given as the first argument. Every
 * callback turns a thrown exception into a Lua error instead of letting it cross into native code.
 * reg must run against a Lua state before scripts can reach the "Tip" table, because it is what
 * places the callbacks there.
 */
using System;
using LuaInterface;
using SLua;
	/// <summary>
	/// Unqualified helpers such as checkType, checkEnum, checkSelf, pushValue and addMember are
	/// inherited from LuaObject.
	/// </summary>
	public class Lua_Tip : LuaObject {
		public Lua_Tip() {}
		/// <summary>
		/// The attribute lets the static method be handed to native Lua as a LuaCSFunction pointer
		/// on ahead-of-time compiled platforms, where a plain managed delegate cannot serve as a
		/// native callback.
		/// </summary>
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int Create_s(IntPtr l) {
			try {
				// A static call passes no self, so the stack height equals the number of arguments
				// Lua supplied.
				int argc = LuaDLL.lua_gettop(l);
				if (argc == 3){
					System.Int32 a1; 
					checkType(l,1,out a1);
					Tip.TipType a2; 
					// The second argument is converted to Tip.TipType by checkEnum rather than
					// checkType.
					checkEnum(l,2,out a2);
					UnityEngine.GameObject a3; 
					checkType(l,3,out a3);
					var ret=Tip.Create(a1,a2,a3);
					// The created object goes back to Lua as the single result, which is why the
					// branch returns 1.
					pushValue(l,ret);
					return 1;
				}
				else if (argc == 4){
					System.Int32 a1; 
					checkType(l,1,out a1);
					Tip.TipType a2; 
					checkEnum(l,2,out a2);
					UnityEngine.GameObject a3; 
					checkType(l,3,out a3);
					System.Int32 a4; 
					checkType(l,4,out a4);
					var ret=Tip.Create(a1,a2,a3,a4);
					pushValue(l,ret);
					return 1;
				}
				// Any count other than 3 or 4, such as a call with 2 arguments, ends here as a Lua
				// error.
				LuaDLL.luaL_error(l, "No matched override function to call");
				return 0;
			}
			catch(Exception e) {
				// e.ToString() includes the exception type and stack trace, so the Lua error
				// message shows where in C# the call failed, for example a bad argument type
				// caught by a check.
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int Close_s(IntPtr l) {
			try {
				Tip.Close();
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_comboSkillInfo(IntPtr l) {
			try {
				// Index 1 holds the instance; if checkSelf yields something that is not a Tip, the
				// cast throws and the catch below reports it as a Lua error.
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.comboSkillInfo);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_comboSkillInfo(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UILabel v;
				// The new value is read from index 2 because index 1 is the instance being
				// changed; the setter pushes nothing and so returns 0.
				checkType(l,2,out v);
				self.comboSkillInfo=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_randEgg(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.randEgg);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_randEgg(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UnityEngine.GameObject v;
				checkType(l,2,out v);
				self.randEgg=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_back(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.back);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_back(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UISprite v;
				checkType(l,2,out v);
				self.back=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_icon(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.icon);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_icon(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UISprite v;
				checkType(l,2,out v);
				self.icon=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_quality(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.quality);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_quality(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UISprite v;
				checkType(l,2,out v);
				self.quality=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_eggkua(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.eggkua);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_eggkua(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UnityEngine.GameObject v;
				checkType(l,2,out v);
				self.eggkua=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_suipian(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.suipian);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_suipian(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UnityEngine.GameObject v;
				checkType(l,2,out v);
				self.suipian=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_nameLabel(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.nameLabel);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_nameLabel(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UILabel v;
				checkType(l,2,out v);
				self.nameLabel=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_havdNum(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.havdNum);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_havdNum(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UILabel v;
				checkType(l,2,out v);
				self.havdNum=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_desc(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.desc);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_desc(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				UILabel v;
				checkType(l,2,out v);
				self.desc=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int get_minHeight(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				pushValue(l,self.minHeight);
				return 1;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
		static public int set_minHeight(IntPtr l) {
			try {
				Tip self=(Tip)checkSelf(l);
				// minHeight is the only member here that is a plain integer rather than a UI
				// component or GameObject, so checkType converts a Lua number for it.
				System.Int32 v;
				checkType(l,2,out v);
				self.minHeight=v;
				return 0;
			}
			catch(Exception e) {
				LuaDLL.luaL_error(l, e.ToString());
				return 0;
			}
		}
		/// <summary>
		/// The order matters: getTypeTable opens the "Tip" table, every addMember writes into it,
		/// and createTypeMetatable finishes it, so a member added after that last call would not be
		/// part of this registration.
		/// </summary>
		static public void reg(IntPtr l) {
			getTypeTable(l,"Tip");
		addMember(l,Create_s);
		addMember(l,Close_s);
		// Each property entry pairs a getter and a setter under the name Lua uses, and the
		// trailing true registers it as an instance member reached through a Tip object.
		addMember(l,"comboSkillInfo",get_comboSkillInfo,set_comboSkillInfo,true);
		addMember(l,"randEgg",get_randEgg,set_randEgg,true);
		addMember(l,"back",get_back,set_back,true);
		addMember(l,"icon",get_icon,set_icon,true);
		addMember(l,"quality",get_quality,set_quality,true);
		addMember(l,"eggkua",get_eggkua,set_eggkua,true);
		addMember(l,"suipian",get_suipian,set_suipian,true);
		addMember(l,"nameLabel",get_nameLabel,set_nameLabel,true);
		addMember(l,"havdNum",get_havdNum,set_havdNum,true);
		addMember(l,"desc",get_desc,set_desc,true);
		addMember(l,"minHeight",get_minHeight,set_minHeight,true);
		// Naming UnityEngine.MonoBehaviour as the parent type lets a Tip object in Lua also find
		// members registered for that base type, and null is passed where a constructor function
		// would go.
		createTypeMetatable(l,null, typeof(Tip),typeof(UnityEngine.MonoBehaviour));
		}
	}
