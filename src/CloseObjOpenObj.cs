/*
 * Hides a parent object for as long as a tag object lives. AddComponentobj attaches this component
 * to tag, and OnDestroy reactivates the stored parent. Only one parent is held statically, so a
 * later call replaces it.
 */
using UnityEngine;

public class CloseObjOpenObj : MonoBehaviour
{
    static GameObject openObj = null;

    public static void AddComponentobj(GameObject parent, GameObject tag)
    {
        if (tag != null && parent != null)
        {
            tag.AddComponent<CloseObjOpenObj>();
            parent.SetActive(false);
            openObj = parent;
        }
    }

    void OnDestroy()
    {
        if (openObj != null)
        {
            openObj.SetActive(true);
        }
        openObj = null;
    }
}
