/*
 * Receives animation event callbacks. One forwards the Jitan animation end to the Main component
 * on "Main Camera". The other disables the parent UIFightResult's box collider.
 */
using LitJson;
using UnityEngine;

public class TalsaRiaAnimationEventScript : MonoBehaviour
{
    public void OnAnimJitanOver()
    {
        GameObject main = GameObject.Find("Main Camera");
        main.GetComponent<Main>().OnJiTanAnimationOver();
    }

    public void OpenLevleUpUi()
    {
        UIFightResult UI = gameObject.GetComponentInParent<UIFightResult>();
        UI.boxCollider.enabled = false;
    }
}
