using UnityEngine;

/// <summary>
/// Base of the windows that talk to the server (UiTaskScript); they send through Message.
/// </summary>
public class HttpClient : MonoBehaviour
{
}
