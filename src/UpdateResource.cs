using UnityEngine;

/// <summary>
/// The update component the logo scene holds a reference to (logo.updateRes); the update itself
/// runs in the "update" scene (UpdateDownload).
/// </summary>
public class UpdateResource : MonoBehaviour
{
}
