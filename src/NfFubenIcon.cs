/*
 * One level marker on a chapter map. SetId must run before the marker is clicked, because it
 * stores the owning window that Select reports to. Select shows the highlight, tells
 * NfFuben.SelLevel, which deselects the previous marker, and starts a bobbing tween. Diselect
 * hides the highlight, stops the tween and snaps the marker back to its stored position.
 */
using UnityEngine;
using LitJson;

public class NfFubenIcon : MonoBehaviour {
    public UISprite iconSprite;
    public UISprite selSprite;
    public UISprite frameSprite;
    public UIButton btn;
    public TweenPosition tweenPosition;
    
    int id;
    NfFuben fuben;
    Vector3 srcPos;

    //----------------------------------------------
    public static NfFubenIcon Create(GameObject parent)
    {
        return TalsaRiaMgr.LoadControl<NfFubenIcon>(parent, "UIs/Level/prefabs/FubenIcon");
    }

    public static NfFubenIcon CreateBoss(GameObject parent)
    {
        return TalsaRiaMgr.LoadControl<NfFubenIcon>(parent, "UIs/Level/prefabs/FubenBossIcon");
    }

    void Awake()
    {
		EventDelegate.Add(btn.onClick, Select);
        // At this point srcPos is still zero, so the marker sits at the local origin until SetId
        // places it.
        Diselect();
    }
	

	public void SetId(int id, int icon, int newLevelId, bool enable, NfFuben fb, LevelData leveljsd)
    {
        fuben = fb;
		this.id = id;
		this.iconSprite.spriteName = icon.ToString(); 
        // Locked levels are tinted black and their button is disabled.
        this.iconSprite.color = enable ? Color.white : Color.black;
        this.frameSprite.color = enable ? Color.white : Color.black;

        this.btn.isEnabled = enable;
        // leveljsd.pos is a JSON array of x and y in parent-local space; the tween runs from 10
        // above to 10 below that point, so [200,50] bobs from y 60 to y 40.
        JsonData pos = JsonMapper.ToObject(leveljsd.pos);
        Vector3 newPos = new Vector3((float)pos[0], (float)pos[1], 0);
        this.transform.localPosition = newPos;

        srcPos = newPos;
        tweenPosition.from = new Vector3(srcPos.x, srcPos.y + 10f, srcPos.z);
        tweenPosition.to = new Vector3(srcPos.x, srcPos.y - 10f, srcPos.z);




    }


    public void Select()
    {
        selSprite.gameObject.SetActive(true);
        // SelLevel returns early for the icon already selected, so clicking it again only re-shows
        // the highlight and replays the tween.
        fuben.SelLevel(id, this);
        PlayAnim();
    }

    internal void Diselect()
    {
        selSprite.gameObject.SetActive(false);
        StopAnim();
    }

    private void PlayAnim()
    {
        tweenPosition.enabled = true;
        tweenPosition.PlayForward();

    }

    private void StopAnim()
    {
        tweenPosition.enabled = false;
        transform.localPosition = srcPos;
    }
}
