/*
 * Spawns a short floating label from the MoveCoinFlash prefab under a parent: either a coin amount
 * with an optional multiplier line, or a small or large text message. The static factories choose
 * which child labels are visible and where the object starts. Start then tweens the object upward
 * by moveHight from there. The text variants destroy themselves when that tween ends.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class TalsaRiaMoveScript : MonoBehaviour 
{
	public UILabel  		coin;
    public TweenPosition    tweenP;
    public TweenAlpha       tweenAlpha;

    public UILabel baojiStr;

    public UILabel publicString;
    public UILabel publicBigString;
    public UILabel moneyStr;
    public Color YiZhiStringColor;

	private int baoji;

	/// <summary>
	/// Loads the prefab under the parent; the public factories configure the result.
	/// </summary>
	static TalsaRiaMoveScript Create(GameObject parent)
    {
		TalsaRiaMoveScript script = TalsaRiaMgr.LoadControl<TalsaRiaMoveScript>(parent, "UIs/MainScreen/MoveCoinFlash");

        return script;
    }

	public static void Create(GameObject parent, int coin, int baoji)
	{
		TalsaRiaMoveScript script = Create(parent);

		script.baoji = baoji;
        // The coin variant starts 80 units above the parent and keeps its coin labels visible.
        script.gameObject.transform.localPosition = new Vector3(0, 80, 0);
        script.publicString.gameObject.SetActive(false);
        script.publicBigString.gameObject.SetActive(false);
		script.SetCoinNum(coin);
    }

    public static TalsaRiaMoveScript CreateYiZhi(GameObject parent, string text)
    {
        TalsaRiaMoveScript script = CreateBigString(parent, text);
        script.publicBigString.color = script.YiZhiStringColor;
        return script;
    }

    public static TalsaRiaMoveScript Create(GameObject parent, string text)
    {
        TalsaRiaMoveScript script = Create(parent);

        script.moneyStr.gameObject.SetActive(false);
        script.baojiStr.gameObject.SetActive(false);
        script.coin.gameObject.SetActive(false);
        // Hides the coin label's parent too, so nothing from the coin layout remains visible.
        script.coin.transform.parent.gameObject.SetActive(false);
        script.publicBigString.gameObject.SetActive(false);
        script.publicString.gameObject.SetActive(true);

        script.publicString.text = text;
        script.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        // The scale tween is switched off for text messages, which only move upward.
        TweenScale t = script.GetComponent<TweenScale>();
        if (t != null)
            t.enabled = false;
        return script;

    }

    public static TalsaRiaMoveScript CreateBigString(GameObject parent, string text)
    {
        TalsaRiaMoveScript script = Create(parent, text);

        script.publicString.gameObject.SetActive(false);
        script.publicBigString.gameObject.SetActive(true);

        script.publicBigString.text = text;
        return script;
    }

    public static TalsaRiaMoveScript CreateBigStringLeft(GameObject parent, string text)
    {
        TalsaRiaMoveScript script = CreateBigString(parent, text);
        // Shifts the big label right by half its width, so a 200-wide label moves to x = 100.
        script.publicBigString.transform.localPosition = new Vector3(script.publicBigString.width / 2, 0, 0);
        return script;
    }

    public void SetBigTextDimensions(int w,int h)
    {
        this.publicBigString.SetDimensions(w, h);
    }


    /// <summary>
    /// Upward travel used by Start; SetMoveHight must be called before Start runs for the change to
    /// take effect.
    /// </summary>
    private float moveHight = 80f;

    public void SetMoveHight(float hight)
    {
        moveHight = hight;
    }

	void Start()
	{
        var t = GetComponent<TweenPosition>();
        // The tween goes from the position the factory set to moveHight above it, so the factory's
        // position must be set before Start.
        t.to = new Vector3(transform.localPosition.x, transform.localPosition.y + moveHight, 0);
        t.from = transform.localPosition;
        t.enabled = true;
        // Only text variants register DeleteSelf here; the coin variant is not destroyed by this
        // tween.
        if (publicString.gameObject.activeSelf)
            t.AddOnFinished(DeleteSelf);

        if (publicBigString.gameObject.activeSelf)
            t.AddOnFinished(DeleteSelf);
	}

	void SetCoinNum(int _coin)
	{
		// A multiplier of 1 or less shows the plain amount; above 1, the multiplier line is filled
		// from string -2197.
		if (this.baoji <= 1) 
		{
			this.coin.text = _coin.ToString();
			baojiStr.gameObject.SetActive (false);
		} 
		else 
		{
			baojiStr.gameObject.SetActive (true);
			this.coin.text = _coin.ToString ();
			baojiStr.text = string.Format (DataMgr.GetString (-2197), this.baoji);
		}
	}

    public void FinishEvent()
    {
        this.tweenP.enabled = true;
        this.tweenAlpha.enabled = true;
    }

    public void DeleteSelf()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
