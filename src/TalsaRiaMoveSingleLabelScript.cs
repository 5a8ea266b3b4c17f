/*
 * Spawns a floating text label that rises 80 units from a given position and destroys itself when
 * the move finishes. Create and the three-argument CreateEquipShiPin load different prefabs, with
 * the same text and tween setup. The four-argument overload adds an optional start delay to both
 * the position and alpha tweens. Awake hooks the position tween's finish to OnFinishedFunc, which
 * raises OverEvnet before destroying the object.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaMoveSingleLabelScript : MonoBehaviour
{
    [HideInInspector]
    public event System.Action OverEvnet;
    public UILabel text;
    private float stopTime;

    public static TalsaRiaMoveSingleLabelScript Create(GameObject patent, Vector3 pos, string txt)
    {
        TalsaRiaMoveSingleLabelScript comp = TalsaRiaMgr.LoadControl<TalsaRiaMoveSingleLabelScript>(patent, "UIs/tools/anistring");
        comp.text.text = txt;
        TweenPosition tween = comp.GetComponent<TweenPosition>();
        tween.from = pos;
        // The target keeps x and drops z to 0, so the label only moves up. Example: from (10, 20,
        // 5) it tweens to (10, 100, 0).
        tween.to = new Vector3(pos.x, pos.y + 80, 0f);
        return comp;
    }


    public static TalsaRiaMoveSingleLabelScript CreateEquipShiPin(GameObject patent, Vector3 pos, string txt, float stoptime)
    {
        // The label is built by the three-argument overload first, so the delay is applied here
        // after creation.
        TalsaRiaMoveSingleLabelScript comp = TalsaRiaMoveSingleLabelScript.CreateEquipShiPin(patent, pos, txt);
        comp.stopTime = stoptime;
        TweenPosition tween = comp.GetComponent<TweenPosition>();
        // A stoptime of 0 leaves the prefab's own tween delays untouched.
        if (stoptime != 0)
        {
            tween.delay = stoptime;
        }

        TweenAlpha tweentAlpha = comp.GetComponent<TweenAlpha>();
        if (tweentAlpha != null)
        {
            if (stoptime != 0)
            {
                tweentAlpha.delay = stoptime;
            }
        }

        return comp;
    }

    public static TalsaRiaMoveSingleLabelScript CreateEquipShiPin(GameObject patent, Vector3 pos, string txt)
    {
        TalsaRiaMoveSingleLabelScript comp = TalsaRiaMgr.LoadControl<TalsaRiaMoveSingleLabelScript>(patent, "UIs/tools/anistring_updown");
        comp.text.text = txt;
        TweenPosition tween = comp.GetComponent<TweenPosition>();
        tween.from = pos;
        tween.to = new Vector3(pos.x, pos.y + 80, 0f);
        return comp;
    }

    void Awake()
    {
        TweenPosition tween = GetComponent<TweenPosition>();
        // The finish callback is registered once per instance here, so every label ends by firing
        // OverEvnet and destroying itself.
        EventDelegate.Add(tween.onFinished, OnFinishedFunc);
        if (stopTime != 0)
        {
            tween.delay = stopTime;
        }

        TweenAlpha tweentAlpha = GetComponent<TweenAlpha>();
        if (tweentAlpha != null)
        {
            if (stopTime != 0)
            {
                tweentAlpha.delay = stopTime;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }


    public float GetMoveDelayTime()
    {
        // Returns the position tween's duration only, without any delay set on it.
        TweenPosition tween = GetComponent<TweenPosition>();
        return tween.duration;
    }

    private void OnFinishedFunc()
    {
        if (OverEvnet != null)
        {
            OverEvnet();
        }
        UnityEngine.Object.Destroy(gameObject);
    }
}
