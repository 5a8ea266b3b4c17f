/*
 * Holds one selection marker in a static field shared by every caller. Each Create method destroys
 * the current marker and loads a new one under the given parent. ChangeGongHuiZhanSelectEff
 * instead reuses an existing effect by moving it to the new parent. When any component instance is
 * destroyed, it clears the shared marker.
 */
using UnityEngine;

public class TalsaRiaSelectedScript : MonoBehaviour
{
    /// <summary>
    /// Vertical offset of the effect inside its parent, 0 here.
    /// </summary>
    private static float gonghuizhanEffHight = 0.0f;

    private static GameObject obj = null;

    public static GameObject ChangeGongHuiZhanSelectEff(GameObject parent)
    {
        if (obj == null)
        {
            obj = EffectMgr.Load("Effects/eff_zc_qi_guangquan/eff_zc_qi_guangquan");
        }
        // Reuses the same object, so calling again moves one marker between parents instead of
        // making another.
        obj.transform.parent = parent.transform;
        
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(0, gonghuizhanEffHight, 0);
        return obj;
    }


    public static GameObject CreateGongHuiZhanSelectEff(GameObject parent)
    {
        if (obj != null)
        {
            GameObject.Destroy(obj);
            obj = null;
        }

        obj = EffectMgr.Load("Effects/eff_zc_qi_guangquan/eff_zc_qi_guangquan");
        obj.transform.parent = parent.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(0, gonghuizhanEffHight, 0);
        return obj;
    }

    public static void Create(GameObject parent)
    {
        if (obj != null)
        {
            GameObject.Destroy(obj);
            obj = null;
        }  

        obj = TalsaRiaMgr.LoadControl(parent, "UIs/EquipList/Prefabs/Slected");
    }

    public static void CreateHeadId(GameObject parent)
    {
        if (obj != null)
        {
            GameObject.Destroy(obj);
            obj = null;
        }

        obj = TalsaRiaMgr.LoadControl(parent, "UIs/EquipList/Prefabs/SlecteGongHui");
        // Forces the marker sprite to 152 by 152.
        obj.GetComponent<UISprite>().width = 152;
        obj.GetComponent<UISprite>().height = 152;
    }

    public static void CreateGongHui(GameObject parent)
    {
        if (obj != null)
        {
            GameObject.Destroy(obj);
            obj = null;
        }    

        obj = TalsaRiaMgr.LoadControl(parent, "UIs/EquipList/Prefabs/SlecteGongHui");
    }


    
    void OnDestroy()
    {
        // The field is static, so destroying any instance removes the marker made by whichever
        // static method ran last.
        if(obj != null)
        {
            GameObject.Destroy(obj);
            obj = null;
        }
    }
}
