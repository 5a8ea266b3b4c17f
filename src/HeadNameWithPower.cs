/*
 * Shows a name, a count and a life slider above a 3D model. Each frame it follows the model in the
 * same way as the plain name tag, but it moves the slider rather than the label.
 */
using UnityEngine;

public class HeadNameWithPower : MonoBehaviour
{
    public Transform model;//头顶对象transform
    public UILabel label;
    public UILabel uiNum;
    public float height;//头顶距离

    public UISprite dieFlg;
    [HideInInspector]
    public Camera uiCam;
    public UISlider numb;
    private UISprite sprite;
    public void Set(string name, int value, int num)
    {
        label.text = name;
        if (sprite != null)
        {
            DestroyImmediate(sprite);
        }
       
        uiNum.text = num.ToString();
    }

    public void RefreshLive(int live, int allnum)
    {
     
        // Scales lives against a fixed ten: live 5 gives 0.5 and live 10 fills the slider, and
        // allnum plays no part.
        numb.value = live / 10f;
        // The death marker shows only when no lives remain.
        dieFlg.gameObject.SetActive(live == 0);
    }
    public void Reset()
    {
        label.text = string.Empty;
        numb.value = 0;
        uiNum.text = string.Empty;
    }
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        GameObject ui = GameObject.Find("UI Root/Camera");
        if (ui != null)
        {
            uiCam = ui.GetComponent<Camera>();
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (uiCam == null || model == null)
            return;

        Vector3 headPos = model.position;

        headPos.y += 2;

        //判断3d物体在屏幕的位置
        headPos = Camera.main.WorldToScreenPoint(headPos);

        headPos = uiCam.ScreenToWorldPoint(headPos);

        headPos.z = 0;

        headPos.y += height;
        // Only the slider's transform is repositioned here.
        numb.transform.position = headPos;
    }
}
