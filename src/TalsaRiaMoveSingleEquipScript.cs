/*
 * Makes a flying copy of a UI element. CreateSingle clones the source, places the clone under "UI
 * Root" at the source's world position and creates an empty marker at the target's world position.
 * It gives the clone its own panel at depth 100 and copies the icon from the source's
 * UiSingleEuip. On Start the clone moves toward the marker, shrinks to 0.2 scale and fades to 0.1
 * alpha, all over `time` seconds. delayClose then destroys the marker and the clone and runs the
 * callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class TalsaRiaMoveSingleEquipScript : MonoBehaviour {

    private GameObject to = null;
    public float time = 0.4f;
    public event Action CallbackEvent;
    private Camera uiCam;


    private static TalsaRiaMoveSingleEquipScript CreateInst(GameObject from)
    {
        GameObject o = Instantiate(from) as GameObject;
        // The clone starts with Instantiate's default parent. CreateCopyPos moves it under the UI
        // root.
        return o.AddComponent<TalsaRiaMoveSingleEquipScript>();
    }

    private static TalsaRiaMoveSingleEquipScript CreateCopyPos(GameObject from, GameObject to, Action callback)
    {
        TalsaRiaMoveSingleEquipScript ret = CreateInst(from);
        ret.transform.position = from.transform.position;

        GameObject uiroot = GameObject.Find("UI Root");
        if (uiroot != null)
        {
            ret.uiCam = uiroot.GetComponentInChildren<Camera>();
            Debug.Log("Component = " + ret.uiCam.gameObject.name);
        }
 

  
        // The marker shares the clone's parent, so both local positions are in one space and
        // TweenPosition can move in local coordinates toward a world point.
        ret.to = new GameObject();
        ret.to.name = "moveTagPos";
        ret.to.transform.parent = uiroot.transform;
        ret.to.transform.localPosition = Vector3.zero;
        ret.to.transform.position = to.transform.position;


        ret.transform.parent = uiroot.transform;
        ret.transform.localScale = Vector3.one;
        ret.transform.localPosition = Vector3.zero;
        // Zeroing the local position before setting the world position leaves the clone exactly
        // over the source.
        ret.transform.position = from.transform.position;

        UIWidget widget = ret.GetComponent<UIWidget>();
        if (widget != null)
        {
            GameObject.Destroy(widget);
        }   
        
        if (callback != null)
        {
            ret.CallbackEvent += callback;
        }          

        return ret;
    } 

    /// <summary>
    /// 创建单个装备物体滑动效果
    /// </summary>
    public static void CreateSingle(GameObject from, GameObject to, System.Action callback = null)
    {
        

        TalsaRiaMoveSingleEquipScript single = CreateCopyPos(from, to, callback);
        var panel = single.gameObject.AddComponent<UIPanel>();
        // Its own panel at depth 100 draws the clone above panels with lower depth.
        panel.depth = 100;

        UiSingleEuip newEquip = single.GetComponent<UiSingleEuip>();
        UiSingleEuip oldEquip = from.GetComponent<UiSingleEuip>();
        if(oldEquip == null)
        {
            GameObject.Destroy(single.gameObject);
        }

        newEquip.CloneMoveIcon(oldEquip);
    }

    
    private void Awake()
    {
        
    }
    // Use this for initialization
    void  Start()
    {
        // Start runs after CreateCopyPos has returned, so `to` is already set.
        TweenPosition tp = gameObject.AddComponent<TweenPosition>();
        tp.from = transform.localPosition;
        tp.to = to.transform.localPosition;
        tp.duration = time;

        float scaleItemToValue = 0.2f;
        TweenScale ts = gameObject.AddComponent<TweenScale>();
        ts.from = Vector3.one;
        ts.to = new Vector3(scaleItemToValue, scaleItemToValue, scaleItemToValue);
        ts.duration = time;

        float alphaToItemValue = 0.1f;
        TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
        ta.from = 1;
        ta.to = alphaToItemValue;
        // All three tweens share one duration, so they finish together.
        ta.duration = time;
        
        StartCoroutine(delayClose());
    }

    IEnumerator delayClose()
    {
        // Waiting the same `time` lets the tweens end before cleanup.
        yield return new WaitForSeconds(time);

        Destroy(this.to);
        Destroy(this.gameObject);

        // Destroy is deferred to the end of the frame, so the objects still exist while the
        // callback runs.
        if (CallbackEvent != null)
        {
            CallbackEvent();
        }
    }   
}
