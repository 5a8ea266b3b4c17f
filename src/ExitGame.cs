using UnityEngine;

/// <summary>
/// The window the back key opens: OK quits the game, cancel closes the window. A second back key
/// press reuses the open window.
/// </summary>
public class ExitGame : MonoBehaviour
{
	public UIButton okBtn;
	public UIButton cancelBtn;

	public static void Create()
	{
		TalsaRiaMgr.CreateWindow<ExitGame>("UIs/Dialog/ExitGame");
	}

	void Start()
	{
		EventDelegate.Add(okBtn.onClick, OnOk);
		EventDelegate.Add(cancelBtn.onClick, OnCancel);
	}

	void OnOk()
	{
		Application.Quit();
	}

	void OnCancel()
	{
		Destroy(gameObject);
	}
}
