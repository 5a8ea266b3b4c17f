/*
 * A button that opens the egg selection window when clicked and then destroys itself, unhooking
 * from NfShoulanLogic's closeEvent either way; it also destroys itself when that event fires.
 */
using UnityEngine;

public class UiSelectEggButton : MonoBehaviour {

    private NfShoulanLogic m_nfShoulanLogic;
    // Use this for initialization
    void Start () {
        m_nfShoulanLogic = GameObject.Find("NfShoulanLogic").GetComponent<NfShoulanLogic>();
        m_nfShoulanLogic.closeEvent += close;
    }

    void OnClick()
    {
        m_nfShoulanLogic.closeEvent -= close;
        UiSelectEggWindow.Create();
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    void close()
    {
        m_nfShoulanLogic.closeEvent -= close;
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    public Vector3 m_lastPos;
    public void AdjustPos()
    {
        gameObject.transform.localPosition = m_lastPos;
    }
}
