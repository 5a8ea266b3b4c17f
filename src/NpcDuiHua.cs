/*
 * Data for one NPC dialogue entry: wave, hero id, lines, stage, icons, icon sides and sounds.
 */
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using Zero;

public class NpcDuiHua
{
	public int wave;                        //波次
    public int heroId;                 //怪物id

    public string[] infos;

    public int stage;

    public string[] icon;
    public bool[] iconPos;
    public string[] sound;
}
