/*
 * Runs the 3D dungeon selection scene. Each configured model is a 3D button carrying its dungeon
 * id. Dragging rotates Model about the world X axis between MinDegree and MaxDegree, and the
 * rotation slows down after release. A single "UI Root" is kept across scene loads in a static
 * field; Awake activates it and OnDestroy deactivates it. A click checks the player's level
 * against the "fuBen" config before GameMgr.Go is called.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class FubenBtnParam
{
    public GameObject[] models;
    public int fubenId;
}
public class NfFubenScene : MonoBehaviour
{
    public FubenBtnParam[] FubenBtnParams;
    public Transform Model;

    public float smooth = 20f;
    public float MinDegree;

    public float SCROLL_DEACCEL_RATE = 0.95f;
    public float SCROLL_DEACCEL_DIST = 1.0f;
    public float MaxDegree = 30.0f;

    private Vector3 mMouseDownPos;
    float mScrollDist;
    private bool mIsRotate;
    private bool mIsDeaccelerateRotate;

    private static Vector3 axis = new Vector3(1, 0, 0);
    [HideInInspector]
    public static int defaultOpenLv = 0;

    public static GameObject uiRoot = null;

    public static bool destroyUIRoot = true;
    public static void DestroyUIRoot()
    {
        if (NfFubenScene.uiRoot != null)
        {
            DestroyImmediate(NfFubenScene.uiRoot);
            NfFubenScene.uiRoot = null;
        }
    }

    private void AddOnClick(GameObject[] objs,UI3DButton.Callback call)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            GameObject g = objs[i];
            UI3DButton.Add(g, call);
        }
    }

    private void Start()
    {
        if (NfFubenScene.defaultOpenLv > 0)
        {
            OnClickFuben(NfFubenScene.defaultOpenLv);
            // Chapters 1003 and 1004 also tilt Model to 30 degrees on X when opened this way.
            if (defaultOpenLv == 1003 || defaultOpenLv == 1004)
            {
                Model.rotation = Quaternion.Euler(30, Model.rotation.eulerAngles.y, Model.rotation.eulerAngles.z);
            }
            NfFubenScene.defaultOpenLv = 0;
        }
    }

    private void Awake()
    {
        for (int i = 0; i < FubenBtnParams.Length; i++)
        {
            FubenBtnParam param = FubenBtnParams[i];
            for (int m = 0; m < param.models.Length; m++)
            {
                GameObject go = param.models[m];
                UI3DButton.Add(go, OnClickFuben, param.fubenId, new Color(1.2f, 1.2f, 1.2f));
            }
        }
        NfFubenScene.destroyUIRoot = true;
        // The null check keeps the persistent root from being created twice when the scene loads
        // again.
        if (NfFubenScene.uiRoot == null)
        {
            NfFubenScene.uiRoot = TalsaRiaMgr.LoadControl("UIs/Level/prefabs/UI Root");
            DontDestroyOnLoad(NfFubenScene.uiRoot);
            // The name is set so that lookups by "UI Root", such as the one in NfFuben.Awake, find
            // it.
            NfFubenScene.uiRoot.name = "UI Root";
        }
        NfFubenScene.uiRoot.SetActive(true);
    }

    void OnDestroy()
    {
        if (NfFubenScene.uiRoot != null)
        {
            NfFubenScene.uiRoot.SetActive(false);
        }
    }

    private void OnClickFuben(System.Object param)
    {
        int fubenId = (int)param;

        // A config array of four minimum player levels, for 1001 to 1004 in order; for example
        // [10,20,30,40] with LV 15 blocks 1002 and shows the message with 20. Any other id goes
        // through unchecked.
        JsonData jsdcopymap = DataMgr.Config["fuBen"];
        int level1 = (int)jsdcopymap[0];
        int level2 = (int)jsdcopymap[1];
        int level3 = (int)jsdcopymap[2];
        int level4 = (int)jsdcopymap[3];

        if (fubenId == 1001 && GameMgr.GamePlayer.LV < level1)
        {
            string str = string.Format(DataMgr.GetString(-2024), level1);
			
			Dialog.ShowBox(str);
            return;
        }
        if (fubenId == 1002 && GameMgr.GamePlayer.LV < level2)
        {
            string str = string.Format(DataMgr.GetString(-2024), level2);
            Dialog.ShowBox(str);
            return;
        }

        if (fubenId == 1003 && GameMgr.GamePlayer.LV < level3)
        {
            string str = string.Format(DataMgr.GetString(-2024), level3);
            Dialog.ShowBox(str);
            return;
        }

        if (fubenId == 1004 && GameMgr.GamePlayer.LV < level4)
        {
            string str = string.Format(DataMgr.GetString(-2024),level4);
            Dialog.ShowBox(str);
            return;
        }

        GameMgr.Go(GameMgr.GoType.Null,fubenId,-1);
    }

    void Update()
    {
        UI3DButton.Update();
        UpdateModel();
    }

    void RotateModel()
    {
        //超过角度限制
        
        var trans = Model;
        // Scales by 1280 over the screen width, so one drag turns the model about as far at any
        // resolution; at width 640 with smooth 20, the factor is 40.
        float tmpRatio = (1280f / Screen.width) * smooth; 

        float pSrcX = trans.rotation.eulerAngles.x;
        trans.Rotate(axis * (Time.deltaTime * tmpRatio * mScrollDist), Space.World);

        if (mScrollDist < 0)
        {
            // eulerAngles.x wraps into 0–360, so turning below 0 reads as a larger angle; the
            // comparison with pSrcX catches that and clamps to MinDegree.
            if ((trans.rotation.eulerAngles.x > pSrcX) || (trans.rotation.eulerAngles.x < MinDegree))
            {
                trans.rotation = Quaternion.Euler(MinDegree, trans.rotation.eulerAngles.y, trans.rotation.eulerAngles.z);
            }
        }
        else
        {
            if ((trans.rotation.eulerAngles.x > MaxDegree))
            {
                trans.rotation = Quaternion.Euler(MaxDegree, trans.rotation.eulerAngles.y, trans.rotation.eulerAngles.z);
            }
        }
        
    }
    void UpdateModel()
    {
        if (mIsRotate)
        {
            // mMouseDownPos is reset every frame, so this is the per-frame drag in pixels,
            // positive when the pointer moves down; moves of 3 pixels or less are ignored.
            mScrollDist = -Input.mousePosition.y + mMouseDownPos.y;
            if (Mathf.Abs(mScrollDist) > 3)
            {
                RotateModel();
            }
            mMouseDownPos = Input.mousePosition;
        }
        else if (mIsDeaccelerateRotate)
        {
            // After release, the last delta shrinks by the rate each frame until it is no more
            // than the stop distance; 20 pixels at 0.95 takes about 59 frames to reach 1.
            mScrollDist *= SCROLL_DEACCEL_RATE;
            RotateModel();

            if (Mathf.Abs(mScrollDist) <= SCROLL_DEACCEL_DIST)
            {
                mIsDeaccelerateRotate = false;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A press that lands on UI does not start a rotation.
            if (!UiManager.isHandClickUI)
            {
                mIsRotate = true;
                mIsDeaccelerateRotate = false;
                mMouseDownPos = Input.mousePosition;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (mIsRotate)
            {
                mIsRotate = false;
                mIsDeaccelerateRotate = true;
            }
        }
    }
}
