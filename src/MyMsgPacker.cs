/*
 * Defines small request and reply message types and binary readers and writers for two lookup
 * files. FileVerInfo stores a version list as an Int32 count followed by that many records of
 * filename, md5 and Int32 size, keyed by filename in memory. The character config uses the same
 * count-prefixed layout with key and value strings. Strings use the length-prefixed encoding of
 * BinaryReader and BinaryWriter, so the reader and writer for each file must keep the same field
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MsgPack;
using MsgPack.Serialization;
using LitJson;


public class ReqMsg
{
	public string func;
}

public class ReqLogin : ReqMsg
{
	public string user;
	public string passwd;

	public ReqLogin()
	{
		func = "login";
	}
}

public class ReqGameMsg : ReqMsg
{
	public int uid;

	/// <summary>
	/// Takes the uid from GameMgr.GamePlayer at construction, so that player must exist when the
	/// message is created.
	/// </summary>
	public ReqGameMsg()
	{
		uid = GameMgr.GamePlayer.UID;
	}
}

// 游戏服务器返回数据体头
public abstract class MsgHeader
{
	public int err; // 错误显示代码
	public int notice; // 通知（一般是指玩法状态的改变，如有人报名、AA赛开始）
}

public class LoginMsg : MsgHeader
{
}

public class FileVerInfo
{
	public string filename;
	public string md5;
	public int size;

	public static Dictionary<string, FileVerInfo> Read(string filename)
	{
		Dictionary<string, FileVerInfo> info = new Dictionary<string, FileVerInfo>();
		using(FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Open))
		{
			info = FileVerInfo.Read(f);
		}
		return info;
	}
	
	/// <summary>
	/// Any read error, including a duplicate filename or a truncated stream, is logged and yields
	/// an empty dictionary rather than a partial one.
	/// </summary>
	public static Dictionary<string, FileVerInfo> Read(System.IO.Stream s)
	{	
		Dictionary<string, FileVerInfo> versionDict = new Dictionary<string, FileVerInfo>();
		try {		
			// Disposing the BinaryReader also closes s, so the caller's stream cannot be used
			// afterwards.
			using(BinaryReader r = new BinaryReader(s))
			{
				int count = r.ReadInt32();
				for(int i = 0; i < count; ++i)
				{
					FileVerInfo item = new FileVerInfo();
					item.filename = r.ReadString();
					item.md5 = r.ReadString();
					item.size = r.ReadInt32();
					versionDict.Add(item.filename, item);
				}
			}
		} catch (Exception e) {
			Debug.LogException(e);
			versionDict.Clear();
		}
		return versionDict;
	}

	public static void Write(string filename, Dictionary<string, FileVerInfo> dict)
	{
		using(FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Create))
		{
			using(BinaryWriter w = new BinaryWriter(f))
			{
				// The count is written first, then the records in dictionary value order; keys are
				// not written because Read rebuilds them from each filename.
				w.Write((int)dict.Count);
				
				foreach(FileVerInfo info in dict.Values)
				{
					w.Write(info.filename);
					w.Write(info.md5);
					w.Write(info.size);
				}				
			}
		}
	}
	
	public static Dictionary<string, string> ReadCharacterCfg (string filename)
	{
		using(FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Open))
		{
			return FileVerInfo.ReadCharacterCfg(f);
		}
	}
	
	/// <summary>
	/// Unlike Read, this lets exceptions propagate, and a duplicate key throws from Add.
	/// </summary>
	public static Dictionary<string, string> ReadCharacterCfg (Stream s)
	{
		Dictionary<string, string> versionDict = new Dictionary<string, string>();
		using(BinaryReader r = new BinaryReader(s))
		{
			int count = r.ReadInt32();
			for(int i = 0; i < count; ++i)
			{
				string keyvalue = r.ReadString();
				string newvalue = r.ReadString();
				versionDict.Add(keyvalue, newvalue);
			}
		}
		return versionDict;
	}
	
	public static void WriteCharacterCfg(string filename, Dictionary<string, string> dict)
	{
		using(FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Create))
		{
			using(BinaryWriter w = new BinaryWriter(f))
			{
				w.Write((int)dict.Count);
				
				foreach(KeyValuePair<string, string> item in dict)
				{
					w.Write(item.Key);
					w.Write(item.Value);
				}
			}
		}
	}
	
	/// <summary>
	/// Writes plain text with one key,value pair per line, which is not the binary layout
	/// ReadCharacterCfg reads.
	/// </summary>
	public static void LogCharacterCfg(string filename, Dictionary<string, string> dict)
	{
		string text = string.Empty;
		foreach(KeyValuePair<string, string> item in dict)
		{
			text += item.Key +","+item.Value + "\n" ;
		}
		System.IO.File.WriteAllText(filename, text);
	}
}
