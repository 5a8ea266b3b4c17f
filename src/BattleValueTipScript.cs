/*
 * Shows one fight-value tip window at a time and reports the hero's new value to the server.
 * Create either builds the window or, while one is already running, retargets it and restarts its
 * display. RefreshValue chooses the display. A rise widens the panel and counts the number up,
 * while no rise shows the target and closes after showTime. Both paths destroy the window, and
 * OnDestroy clears the static pair so the next Create builds a fresh window.
 */
using UnityEngine;
using System.Collections;
using LitJson;
[SLua.CustomLuaClass]
public class BattleValueTipScript : MonoBehaviour
{
    public float showTime=3f;
    public  UILabel zhanliStr;

    public UILabel zhanliValue;

    public UILabel zhanliAddValue;

    public UISprite back;

    public GameObject arrows;

    private int tagFightValue;

    private int sourceFightValue;

    /// <summary>
    /// running and scriptIns are set together in Create and cleared together in OnDestroy.
    /// </summary>
    private static bool running = false;

    private static BattleValueTipScript scriptIns;

    public static void Create(int heroid,int scource, int tag)
    {
        if (running)
        {
            scriptIns.tagFightValue = tag;
            scriptIns.sourceFightValue = scource;
            // Stops the old count-up or close timer before RefreshValue starts a new one for the
            // new pair of values.
            scriptIns.StopAllCoroutines();
            scriptIns.RefreshValue();

            GameMgr.GamePlayer.SendFigtValue2Sever(GameMgr.GamePlayer.GetSendParamSingleHeroFightJson(heroid, tag));
            return;
        }

       BattleValueTipScript s= TalsaRiaMgr.CreateWindow<BattleValueTipScript>("UIs/Tip/BattleValueTip");
       s.tagFightValue = tag;
       s.sourceFightValue = scource;
       running = true;
       scriptIns = s;
       GameMgr.GamePlayer.SendFigtValue2Sever(GameMgr.GamePlayer.GetSendParamSingleHeroFightJson(heroid, tag));
    }

    void OnDestroy()
    {
        running = false;
        scriptIns = null;
    }

    void RefreshValue()
    {
        //只有战力提升才显示相应的动画
        if (tagFightValue == sourceFightValue ||
            tagFightValue < sourceFightValue)
        {
            zhanliValue.text = tagFightValue.ToString();
            arrows.SetActive(false);
            zhanliAddValue.gameObject.SetActive(false);

            back.SetDimensions(302, 88);
        }
        else
        {
            arrows.SetActive(true);
            zhanliAddValue.gameObject.SetActive(true);

            back.SetDimensions(465, 88);

            StartCoroutine(AddNum());
            return;
        }
        IEnumerator flash = CloseUi();
        StopCoroutine(flash);
        StartCoroutine(flash);

    }

    void Awake()
    {
        zhanliValue.text = sourceFightValue.ToString();
    }

    // Use this for initialization
	void Start ()
    {
        RefreshValue();
	}

    private IEnumerator CloseUi()
    {
        yield return new WaitForSeconds(showTime);
        Destroy(gameObject);
    }

    IEnumerator AddNum()
    {
        float starttime = Time.time;
        // Example: source 1000 and tag 1200 give upExp 200. At 0.25 seconds value is 0.5 and the
        // label shows 1100. From 0.5 seconds on, the label shows 1200 and the loop ends.
        int upExp =  tagFightValue - sourceFightValue;
        zhanliAddValue.text = upExp.ToString();
        while (true)
        {
            yield return new WaitForFixedUpdate();
            float dt = Time.time - starttime;
            float value = dt / (0.5f);
            value = Mathf.Clamp(value, 0f, 1f);
            int addexp = (int)(value * upExp);

            if (sourceFightValue + addexp >= tagFightValue)
            {
                zhanliValue.text = tagFightValue.ToString();
                break;
            }

            zhanliValue.text =( sourceFightValue + addexp).ToString();
        }

        // The final value stays visible for 0.3 seconds before the window is destroyed.
        yield return new WaitForSeconds(0.3f);

        Destroy(gameObject);
    }
}
