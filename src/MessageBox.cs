/*
 * A click restores the stored time scale and destroys this object's grandparent, which closes the
 * box.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
	public static void Show(string title, string message)
	{
	}
	
	void OnClick()
	{
		Time.timeScale = GameMgr.timeScale;
		Destroy (gameObject.transform.parent.parent.gameObject);
	}
}
