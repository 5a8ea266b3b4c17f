/*
 * Keeps a name label floating above a 3D model and can show an icon to the left of the name. Set
 * fills in the text and rebuilds the icon. Update runs every frame and moves the label from the
 * model's head, projected through the main camera, into the UI camera's world space.
 */
using UnityEngine;

public class HeadName : MonoBehaviour {
    public Transform model;//头顶对象transform
    public UILabel label;

    public float height;//头顶距离
    public Camera uiCam;

    private UISprite junXian;
    private UISprite sprite;
    public void Set(string name, int junxian)
    {
        label.text = name;
        if (sprite != null)
        {
            DestroyImmediate(sprite);
        }
        // No icon is created when the value equals the invalid marker, and junXian is then cleared
        // so Reset has nothing to destroy.
        if (junxian != DataMgr.invalidValue)
        {
            sprite = NGUITools.AddSprite(gameObject, TalsaRiaMgr.MainAltas, junxian.ToString());
            sprite.SetDimensions(50, 50);
            Vector2 temp = Helper.CalculateTextSize(label);

            // Places the 50-wide icon left of the text with a 4-unit gap: a measured text width of
            // 100 gives x = -50 - 25 - 4 = -79.
            sprite.transform.localPosition = new Vector3(-temp.x / 2 -sprite.width/2f-4, 0f, 0f);

            junXian = sprite;

        }
        else
        {
            junXian = null;
        }
    }

    public void Reset()
    {
        label.text = string.Empty;
        if (junXian != null)
        {
            Destroy(junXian);
            junXian = null;
        }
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

        // Raises the anchor 2 world units above the model's origin before projecting.
        headPos.y += 2;

        //判断3d物体在屏幕的位置
        headPos = Camera.main.WorldToScreenPoint(headPos);

        headPos = uiCam.ScreenToWorldPoint(headPos);

        // The screen point keeps the main camera's depth as z, so z is zeroed to put the label on
        // the UI plane.
        headPos.z = 0;

        headPos.y += height;
        label.transform.position = headPos;
    }
}
