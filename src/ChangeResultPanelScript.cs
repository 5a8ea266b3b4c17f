/*
 * Pops up a window that shows two heroes side by side. Create stores both heroes, and Start passes
 * them to the two group views. When callback is set, Close hands the destroy step to callback;
 * otherwise it destroys the window at once.
 */
using UnityEngine;
using System;
public class ChangeResultPanelScript : MonoBehaviour {
    public UIButton closeBtn;
    public ChangeResultGroupScript group1;
    public ChangeResultGroupScript group2;
    private Hero fromHero;
    private Hero toHero;
    public System.Action<System.Action> callback;
    public static ChangeResultPanelScript Create(Hero hero1, Hero hero2)
    {
        ChangeResultPanelScript csn= TalsaRiaMgr.CreateWindow<ChangeResultPanelScript>("UIs/Smelter/ChangeResultPanel");
        
        csn.fromHero = hero1;
        csn.toHero = hero2;

         return csn;
    }
    void Close()
    {
        if (this.callback != null)
        {
            callback(delegate()
            {
                Destroy(gameObject);
            });
        }
        else
        {
            Destroy(gameObject);
        }

    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, Close);
        this.group1.Init(this.fromHero);
        this.group2.Init(this.toHero);
       
        
    }

    /// <summary>
    /// Restarts the first TweenScale found under this window and returns its duration in seconds.
    /// It returns 0 when there is no tween, so a caller can wait that long before going on.
    /// </summary>
    public float PlayFromSamll2Nor()
    {
        TweenScale ts = gameObject.GetComponentInChildren<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
            return ts.duration;
        }
        return 0;
    }

}
