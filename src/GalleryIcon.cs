/*
 * Draws one gallery cell for a hero or pet and opens its GalleryHeroView when clicked. Start sets
 * the icon from heroid and the frame from heroq, adds a badge for pets, and can replace the frame
 * with the quality of the player's own copy and darken cells the player does not own. The bag
 * flags must be set before Start runs; the two view flags are read at click time.
 */
using LitJson;
using UnityEngine;

public class GalleryIcon:MonoBehaviour
{
    public UISprite qua;
    public UISprite icon;
    public UIButton btn;
    [HideInInspector]
    public int heroid;
    [HideInInspector]
    public int heroq;
    [HideInInspector]
    public bool showEnableQianNengOrChanChu = true;
    [HideInInspector]
    public bool showQuality = true;

    [HideInInspector]
    public bool loadFromBag = true;

    [HideInInspector]
    public bool checkBagSetColor = true;

    void Start()
    {
        EventDelegate.Add(this.btn.onClick, new EventDelegate.Callback(this.onClick));

        this.icon.spriteName = this.heroid.ToString();
        this.qua.spriteName = "quality_" + this.heroq;
        // Pets get an extra "gh_cw" badge, 50 by 46, at the top-left, depth 6.
        if (DataMgr.GetItemType(heroid) == ItemType.Pet)
        {
            UISprite ebleBg = null;
            ebleBg = NGUITools.AddSprite(this.gameObject, TalsaRiaMgr.MainAltas, "gh_cw");
            ebleBg.SetDimensions(50, 46);
            ebleBg.transform.localPosition = new Vector3(-43, 43, 0);
            ebleBg.depth = 6;
        }

        // Heroes are checked before pets; heroq 2 with an owned hero at STRENGTHENID 4 shows
        // "quality_4".
        if (loadFromBag)
        {
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(this.heroid))
            {
                int quality = GameMgr.GamePlayer.Bag_heroes[this.heroid].STRENGTHENID;
                this.qua.spriteName = "quality_" + quality;
            }
            else if (GameMgr.GamePlayer.Bag_pets.ContainsKey(this.heroid))
            {
                int quality = GameMgr.GamePlayer.Bag_pets[this.heroid].STRENGTHENID;
                this.qua.spriteName = "quality_" + quality;
            }
        }


        // NGUI multiplies a sprite by its colour, so black draws unowned entries as dark
        // silhouettes.
        if (checkBagSetColor)
        {
            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(this.heroid) || GameMgr.GamePlayer.Bag_pets.ContainsKey(this.heroid))
            {
                this.icon.color = Color.white;
                this.qua.color = Color.white;
            }
            else
            {
                this.icon.color = Color.black;
                this.qua.color = Color.black;
            }
        }
    }

    void onClick()
    {
        GalleryHeroView.Create(this.heroid, this.showEnableQianNengOrChanChu, this.showQuality);

    }
}
