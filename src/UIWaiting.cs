/*
 * Shows a waiting window with a message. The spinner object is hidden on Awake and shown by Invoke
 * after 2 seconds, so it appears only if the window lasts that long. Update spins m_rotObj about
 * the back axis at m_rotSpeed degrees per second. Start resets the window's local transform.
 */
using LitJson;
using UnityEngine;
/// <summary>
/// 导入叫IP UI是需要显示进度条的显示
/// </summary>
public class UiWaiting : MonoBehaviour
{
    public GameObject waitObj;
    public Transform m_rotObj;
    public UILabel m_msg;
    public float m_rotSpeed;
    public static UiWaiting Create(string msg)
    {
        UiWaiting comp = TalsaRiaMgr.CreateWindow<UiWaiting>("UIs/InGame/Prefabs/Waiting");
        comp.ShowMsg(msg);
        return comp;
    }

    void Awake()
    {
        waitObj.SetActive(false);
        Invoke("ShowUI", 2);
    }

    public void ShowUI()
    {
        waitObj.SetActive(true);
    }

    void Start()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    void Update()
    {
        m_rotObj.Rotate(Vector3.back * Time.deltaTime * m_rotSpeed);//(时间 X 旋转速度)/度数
       
    }
 
    public void ShowMsg(string msg)
    {
        m_msg.text = msg;
    }

}
