/*
 * Decides on each enable whether to show Initialization's JY teaching object. The condition needs
 * level 17 or below, pktimes at least the configured JYzhiyin value, and LocalData reporting
 * false. Otherwise the object is hidden.
 */
using UnityEngine;

public class AddtionJyTeachScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	

    void OnEnable()
    {
        if (GameMgr.GamePlayer.LV <= 17 && GameMgr.GamePlayer.pktimes >= ((int)DataMgr.Config["JYzhiyin"]) && LocalData.LoadJYPkTeachReadTimes() == false)
        {
            if (Initialization.inst != null)
            {
                // pand runs 0.2 seconds later. It calls OnClickDown, shows the teach object and
                // saves true through LocalData. It does not check again whether
                // Initialization.inst still exists.
                Invoke("pand", 0.2f);
            }
          
        }
        else
        {
            if (Initialization.inst != null)
            {
                Initialization.inst.JYTeachObj.SetActive(false);
            }
        }
    }


    void pand()
    {
        Initialization.inst.OnClickDown();

        Initialization.inst.JYTeachObj.SetActive(true);

        LocalData.SaveJYPkTeachReadTimes(true);

    }





}
