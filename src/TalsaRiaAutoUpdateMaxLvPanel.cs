using UnityEngine;

/// <summary>
/// The strengthen panel's second panel for levelling all equipment to the maximum; the panel keeps
/// a field of it and calls nothing on it.
/// </summary>
public class TalsaRiaAutoUpdateMaxLvPanel : MonoBehaviour
{
}
