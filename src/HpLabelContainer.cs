/*
 * Shows floating damage numbers and hit words above a character, moves them in screen space each
 * frame, fades them, then returns their UILabels to colour pools held by Fight. The public Add and
 * the AddAnti, AddXiShou and AddDodge methods each build an HpLabel, which takes a pooled label by
 * colour, and append it to labels. The private Add then sets its height, redoes draw depths,
 * spaces the older labels and places the new one at once. Update holds each label until its
 * TweenScale stops, then times its flight and recycles it after time seconds. Start must run
 * before any Add, because chara and uiCam are set there.
 */
using UnityEngine;
using System.Collections.Generic;

public class HpLabelContainer : MonoBehaviour
{
	/// <summary>
	/// The hit kind picks the colour pool, the starting offsets, any text prefix and the per-frame
	/// drift of a label.
	/// </summary>
	public enum HitType
	{
		None = 0,
		CriticalStrikes,    //暴击
		Anti,               //反击
		XiShou,             //吸收
		FanShang,           //反伤
		HuanXue,            //换血
		Dodge,              //闪避
	}
	
    [HideInInspector]
    public Camera uiCam;
    /// <summary>
    /// Character on the same GameObject, read for its head and its camp.
    /// </summary>
    Character chara;
    /// <summary>
    /// Live labels in creation order; this order sets draw depth and drives the spacing check in
    /// the private Add.
    /// </summary>
    List<HpLabel> labels = new List<HpLabel>();
    /// <summary>
    /// Used only when the character has no head: offset = heigth * scale / distance, e.g. 3 * 15 /
    /// 45 = 1 world unit at distance 45, so far labels sit lower.
    /// </summary>
    public float heigth = 3;
    /// <summary>
    /// Flight lifetime in seconds and also the starting alpha (time - deltaTime), so with 1.5 the
    /// alpha value stays at 1 or more for the first 0.5 s.
    /// </summary>
    public float time = 1.5f;
    public float scale = 15f;

    void Start()
    {
        uiCam = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        chara = this.GetComponent<Character>();
    }

    void Update()
    {
        // Expired labels are collected and removed after the loop, so indexes stay valid while
        // iterating.
        List<HpLabel> removeList = new List<HpLabel>();
        for (int i = 0; i < labels.Count; i++)
        {
            HpLabel label = labels[i];

            // While the pop-in scale tween is enabled the label is held; flight starts 0.1 s after
            // the tween stops.
            if (!label.ts.enabled)
            {
                label.startFlyTime += Time.deltaTime;

                if (label.startFlyTime > 0.1f)
                    label.fly = true;
            }

            // deltaTime counts only flight, so a label lives for the tween, plus 0.1 s, plus time.
            if (label.fly)
                label.deltaTime += Time.deltaTime;


            if (label.deltaTime >= time)
            {
                removeList.Add(label);
            }
            else
            {
                UpdateLabel(label);
            }
        }

        foreach (HpLabel label in removeList)
        {
            // The UILabel goes back to its pool before the label is dropped from the list.
            label.Recovery();
            labels.Remove(label);
        }
    }

    void UpdateLabel(HpLabel label)
    {
        if (Camera.main == null)
            return;

        // The base position is raised by h when a head exists, or else by the distance formula
        // recomputed every frame; in that case h is ignored.
        Vector3 czPos = this.transform.position;
        Vector3 labelPos = new Vector3(czPos.x, czPos.y, czPos.z);
        if (chara.head != null)
        {
            labelPos.y += label.h;
        }
        else
        {
            float distanceCamera = Vector3.Distance(labelPos, Camera.main.transform.position);
            labelPos.y += heigth * (scale / distanceCamera);
        }

        // Screen x comes from the unraised base point and y from the raised one, so the label
        // stays over the character's feet horizontally.
        label.pos.x = Camera.main.WorldToScreenPoint(czPos).x;
        label.pos.y = Camera.main.WorldToScreenPoint(labelPos).y;

        // label.x and label.y are running totals added to a position rebuilt every frame; these
        // three kinds drift right and up at 20, 10 or 15 pixels per second.
        switch (label.type)
        {
            //反击
            case HitType.Anti:
                label.x += Time.deltaTime * 20;
                label.y += Time.deltaTime * 20;
                label.pos.x += label.x;
                break;
            //吸收
            case HitType.XiShou:
                label.x += Time.deltaTime * 10;
                label.y += Time.deltaTime * 10;
                label.pos.x += label.x;
                break;
            //闪避
            case HitType.Dodge:
                label.x += Time.deltaTime * 15;
                label.y += Time.deltaTime * 15;
                label.pos.x += label.x;
                break;
            default:
                // Normal numbers rise only once flying, at 90 px/s plus acc times t². At t = 1 s
                // with a 0.016 s frame: 1.44 - 1 = 0.44 px, reaching 0 near t = 1.2 s; the clamp
                // stops any fall.
                if (label.fly)
                {
                    //普通的伤害飘字
                    float tmpY = Time.deltaTime * 90 + label.acc * label.deltaTime * label.deltaTime;
                    if (tmpY < 0)
                        tmpY = 0;
                    label.y += tmpY;
                }
                break;
        }

        label.pos.y += label.y;

        // Converts the screen point into the UI camera's world space.
        label.hudText.gameObject.transform.position = uiCam.ScreenToWorldPoint(label.pos);

        // Caps the local height at 390 so numbers stop rising past that line.
        if (label.hudText.gameObject.transform.localPosition.y > 390)
        {
            label.hudText.gameObject.transform.localPosition = new Vector3(label.hudText.gameObject.transform.localPosition.x, 390, 0f);
        }

        Color col = label.hudText.color;
        col = new Color(col.r, col.g, col.b, time - label.deltaTime);
        label.hudText.color = col;
    }

    public void Add(int value, HitType type)
    {
        // Zero values show nothing at all.
        if (value == 0)
            return;
        
        HpLabel label = new HpLabel(value, type);
        label.deltaTime = 0;
        label.y = 0;
        
        // Enemy labels start 20 pixels further left.
        if (chara.camp == CampType.Enemy)
        {
            label.x = -20;
        }
        
        // The label is appended before the private Add, which expects it to be the last entry.
        labels.Add(label);

        switch (label.type)
        {
            //暴击
            case HitType.CriticalStrikes:
                {
                    label.hudText.fontSize = 32;
                    label.x += -20;
                    // Only the absolute value is shown; the sign only picks red (negative) or
                    // green (positive) in the HpLabel constructor.
                    label.hudText.text = DataMgr.GetString(5052) + Mathf.Abs(value).ToString();
                    break;
                }
            //反伤
            case HitType.FanShang:
                {
                    label.hudText.fontSize = 30;
                    label.x += -20;
                    label.hudText.text = DataMgr.GetString(5053) + Mathf.Abs(value).ToString();
                    break;
                }
            default:
                label.hudText.fontSize = 30;
                label.hudText.text = Mathf.Abs(value).ToString();
                break;
        }

        this.Add(label);
    }

    /// <summary>
    /// Requires the label to be already appended as the last item of labels.
    /// </summary>
    void Add(HpLabel label)
    {
        Vector3 czPos = transform.position;
        Character cz = this.GetComponent<Character>();
        if (cz.head != null)
        {
            // With a head, h ends up 0.8 units above the head's height, measured from the
            // character's base.
            czPos.y = cz.head.transform.position.y;
            czPos.y += 0.8f;
        }
        else
        {
            float distanceCamera = Vector3.Distance(czPos, Camera.main.transform.position);
            czPos.y += heigth * (scale / distanceCamera);
        }
        label.h = czPos.y - transform.position.y;

        for (int i = 0; i < labels.Count; i++)
        {
            HpLabel _label = labels[i];
            UILabel ht = _label.hudText;
            // Depth 100 + i makes newer labels draw over older ones.
            ht.depth = 100 + i;
        }

        //后两个数值相差不到12，则让前面的数值提高12
        float h = 0;
        // E.g. the new label and the previous one both at y = 0 differ by less than 12, so every
        // label except the newest moves up 12; an Anti label at -20 next to one at 0 differs by 20
        // and moves nothing.
        if (labels.Count >= 2)
        {
            HpLabel label1 = labels[labels.Count - 1];
            HpLabel label2 = labels[labels.Count - 2];
            if (Mathf.Abs((label2.y - label1.y)) < 12)
            {
                h = 12;
            }
        }

        for (int i = 0; i < labels.Count - 1; i++)
        {
            HpLabel _label = labels[i];
            _label.y += h;
        }

        // Positioned at once so the first frame does not draw it at its pooled spot.
        UpdateLabel(label);
    }

    /// <summary>
    /// 切换HPLabel的可见性
    /// </summary>
    /// <param name="visible">If set to <c>true</c> visible.</param>
    public void Show(bool visible)
    {

        // Only toggles the GameObjects; timers keep running in Update, so hidden labels still
        // expire.
        for (int i = 0; i < labels.Count; i++)
        {
            HpLabel _label = labels[i];
            _label.hudText.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// Per-label state: pos is the screen point rebuilt each frame, x and y are accumulated pixel
    /// offsets, and h is the world height above the base.
    /// </summary>
    class HpLabel
    {
        public Vector2 pos;
        public float deltaTime;
        public HitType type;
        public float x;
        public float y;
        public float h;
        public UILabel hudText;
        public TweenScale ts;
        public bool fly;
        public float startFlyTime;
        HUDColor hudColor;

        /// <summary>
        /// A negative quadratic term that slows the rise of normal numbers.
        /// </summary>
        public float acc = -1;
        /// <summary>
        /// Anti and XiShou use yellow, Dodge uses green, and other kinds use red for value &lt;= 0
        /// and green otherwise.
        /// </summary>
        public HpLabel(int value, HitType t)
        {
            type = t;
            if (type == HitType.Anti || type == HitType.XiShou)
            {
                hudText = Fight.Inst.GetYellowHUDText();
                hudColor = HUDColor.Yellow;
            }
            else if (type == HitType.Dodge)
            {
                hudText = Fight.Inst.GetGreenHUDText();
                hudColor = HUDColor.Green;
            }
            else
            {
                if (value <= 0)
                {
                    hudText = Fight.Inst.GetRedHUDText();
                    hudColor = HUDColor.Red;
                }
                else
                {
                    hudText = Fight.Inst.GetGreenHUDText();
                    hudColor = HUDColor.Green;
                }
            }

            // The scale tween on the pooled label gates the start of flight in Update.
            ts = hudText.GetComponent<TweenScale>();
        }

        public void Recovery()
        {
            // hudColor records the source pool, so the label returns to the same pool it came
            // from.
            switch (hudColor)
            {
                case HUDColor.Red:
                    Fight.Inst.RecoveryRedHUDText(hudText);
                    break;
                case HUDColor.Green:
                    Fight.Inst.RecoveryGreenHUDText(hudText);
                    break;
                case HUDColor.Yellow:
                    Fight.Inst.RecoveryYellowHUDText(hudText);
                    break;
            }
        }

        enum HUDColor
        {
            Red,
            Green,
            Yellow,
        }
    }
    /// <summary>
    /// Bypasses the zero check of the public Add; value 0 is passed, so only the type picks yellow,
    /// and it starts 20 px right and 20 px below.
    /// </summary>
    public void AddAnti()
    {
        HpLabel label = new HpLabel(0, HitType.Anti);
        label.deltaTime = 0;
        label.y = -20;
        label.x = 20;

        labels.Add(label);

        label.hudText.fontSize = 30;
        label.hudText.text = DataMgr.GetString(-2209);

        this.Add(label);
    }

    /// <summary>
    /// Same as AddAnti but yellow, with different text and a 30 px start to the right.
    /// </summary>
    public void AddXiShou()
    {
        HpLabel label = new HpLabel(0, HitType.XiShou);
        label.deltaTime = 0;
        label.y = -20;
        label.x = 30;

        labels.Add(label);

        label.hudText.fontSize = 30;
        label.hudText.text = DataMgr.GetString(5054);

        this.Add(label);
    }

    /// <summary>
    /// Green dodge text starting 25 px right and 20 px below.
    /// </summary>
    public void AddDodge()
    {
        HpLabel label = new HpLabel(0, HitType.Dodge);
        label.deltaTime = 0;
        label.y = -20;
        label.x = 25;

        labels.Add(label);

        label.hudText.fontSize = 30;
        label.hudText.text = DataMgr.GetString(5762);

        this.Add(label);
    }


}
