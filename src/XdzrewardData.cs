 
/*
 * Holds one record of four integers, filled from a JSON object or from a binary stream, and
 * written back to a stream as four 4-byte integers (16 bytes) in the same order Load reads them.
 */
using System.IO;
[SLua.CustomLuaClass]
public class XdzrewardData
{		
	public int id;
	public int dkp;
	public int crystal;
	public int gamecoin;
	
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        id = (int) inputData["id"];
        dkp = (int) inputData["dkp"];
        crystal = (int) inputData["crystal"];
        gamecoin = (int) inputData["gamecoin"];
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(id);
        stream.Write(dkp);
        stream.Write(crystal);
        stream.Write(gamecoin);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        id = stream.ReadInt32();
        dkp = stream.ReadInt32();
        crystal = stream.ReadInt32();
        gamecoin = stream.ReadInt32();
    }
}
