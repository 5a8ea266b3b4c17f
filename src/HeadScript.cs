/*
 * Moves its own GameObject to a UI-space point above a 3D model every frame, offset by height and
 * width.
 */
using UnityEngine;

public class HeadScript : MonoBehaviour {

    public Transform model;//头顶对象transform
    public float height;//头顶距离
    public float width;
    public Camera uiCam;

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

        // Also stops when no camera is tagged main, which the two name tag scripts do not check.
        if (uiCam == null || model == null || Camera.main == null)
            return;

        Vector3 headPos = model.position;

        headPos.y += 2;

        //判断3d物体在屏幕的位置
        headPos = Camera.main.WorldToScreenPoint(headPos);

        headPos = uiCam.ScreenToWorldPoint(headPos);

        headPos.z = 0;

        headPos.y += height;

        // width shifts the point sideways in UI world units, after the z flattening.
        headPos.x += width;
        transform.position = headPos;
    }
}
