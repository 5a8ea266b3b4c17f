/*
 * Puts its game object on the set layer and at the world origin, both when it first starts and on
 * every re-enable.
 */
using UnityEngine;

public class NfLayerMask : MonoBehaviour
{
    public int layerMask;

    private void Start()
    {
        Helper.SetLayer(gameObject, layerMask);
        transform.position = Vector3.zero;
    }

    private void OnEnable()
    {
        Helper.SetLayer(gameObject, layerMask);
        transform.position = Vector3.zero;
    }
}
