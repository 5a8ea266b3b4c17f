/*
 * Shows a close-up of one pet from the player's bag. The caller sets s_petGuid and s_callback
 * before Start runs. Start puts the prefab under UI Root, spawns the pet model on the ViewPort
 * layer, and plays its specialidle animation and hero sound. The close button destroys the model,
 * calls s_callback, unloads unused assets and destroys the panel.
 */
using UnityEngine;

public class TalsaRiaFuDanCloseUp : MonoBehaviour
{
    private GameObject m_3dIcon;
    public UIButton close;
    public UILabel petName;

    public delegate void Callback();
    public static int s_petGuid;
    public static Callback s_callback;

    public static GameObject Create()
    {
        return TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/Close_Up");
    }

    void Start()
    {
        EventDelegate.Add(close.onClick, OnClick);
        transform.parent = GameObject.Find("UI Root").transform;
        // Setting transform.parent keeps the world scale, so the local scale is reset afterward.
        transform.localScale = Vector3.one;
        showModel(s_petGuid, s_callback);
    }

    void showModel(int petGuid, Callback callback)
    {
        Pet pet = GameMgr.GamePlayer.Bag_pets[petGuid];
        m_3dIcon = DataMgr.InstantiateCharacter(pet.Data.Model);
        m_3dIcon.transform.position = Vector3.zero;
        Helper.SetLayer(m_3dIcon, "ViewPort");
        petName.text = DataMgr.AddStringColor(pet.QUALITY,pet.NAME);
        runSpecialidleAnim(pet.ID, callback);
    }

    private void runSpecialidleAnim(int id, Callback callback)
    {
        if (m_3dIcon != null)
        {
            m_3dIcon.animation.Play("specialidle");
            PlayHeroSound(id);
        }
    }

    void PlayHeroSound(int id)
    {
        AudioMgr.Inst.PlayHeroSound(m_3dIcon, id);
    }

    void OnClick()
    {
        Destroy(m_3dIcon);
        m_3dIcon = null;
        s_callback();
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }
}
