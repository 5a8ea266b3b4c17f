using System.Collections;
using UnityEngine;

/// <summary>
/// Speech bubble over an enemy (Character.duihuaObj places it at the head): each line shows for
/// lineTime seconds, then the bubble goes.
/// </summary>
public class DuiHua : MonoBehaviour
{
    public UILabel label;
    public float lineTime = 3f;
    [HideInInspector]
    public string[] infos;

    void Start()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        foreach (string info in infos)
        {
            label.text = info;
            yield return new WaitForSeconds(lineTime);
        }
        Destroy(gameObject);
    }
}
