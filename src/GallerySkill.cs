/*
 * Skill icon that shows its description while pressed. Start draws icon and frame from the data at
 * skillLv; onPress builds text from level 1 data and sends it to whichever host, ghv or sdps, is
 * set; onRelease hides it on both.
 */
using LitJson;
using System;
using UnityEngine;

public class GallerySkill:MonoBehaviour
{
	public UISprite qua;
	public UISprite icon;
	public UIEventTrigger evtTigg;
	[HideInInspector]
	public int id;
    [HideInInspector]
    public bool isBigSkill;//是否是大招
    [HideInInspector]
    public GalleryHeroView ghv;

    [HideInInspector]
    public SvenDayPanelScript sdps;

    [HideInInspector]
    public int skillLv = 1;

	void Start()
	{
		EventDelegate.Add(this.evtTigg.onPress,new EventDelegate.Callback(this.onPress));
		EventDelegate.Add (this.evtTigg.onRelease, new EventDelegate.Callback (this.onRelease));
	    SkillData sd = DataMgr.GetSkill (id, skillLv);
        this.icon.spriteName = sd.icon.ToString ();
        this.qua.spriteName = DataMgr.GetSkillQuality(skillLv);
	}


	void onPress()
	{
        // Without a host there is nowhere to show the text.
        if (this.ghv == null && this.sdps == null)
			return;
		try
		{
            SkillData sd = DataMgr.GetSkill(id, 1);
			if (sd != null) 
			{
				string skillDesc = sd.Desc;
				// Desc is a JSON array: element 0 holds number pairs, element 1 the format string.
				// Each placeholder gets first plus second, so [[10.5, 2.0]] with "Deals {0}
				// damage" gives "Deals 12.5 damage".
				JsonData[] ss = JsonMapper.ToObject<JsonData[]>(skillDesc);

				JsonData jd = JsonMapper.ToObject(ss[0].ToString());
                string format = (string)ss[1];
				object[] values = new object[jd.Count];
				for (int i = 0; i < jd.Count; i++)
				{
					values[i] = (float)(double)jd[i][0] + (float)(double)jd[i][1] * 1;
				}
				string newDesc = string.Format(format, values);
				newDesc = sd.Name + "\n\n" + newDesc;
                if(this.ghv != null)
                {
				    this.ghv.ShowSkillDesc(newDesc);
                }
                if (this.sdps != null)
                {
                    this.sdps.ShowSkillDesc(newDesc);
                }
			}
		}
		catch(Exception)
		{
			// Any parse, cast or format failure ends here; only the id is logged and no text is
			// shown.
			Log.e("skill desc error id=" + id);
		}

	}

	void onRelease()
	{
        if(this.ghv != null)
        {
		    this.ghv.HideSkillDesc();
        }
        if (this.sdps != null)
        {
            this.sdps.HideSkillDesc();
        }
	}
}
