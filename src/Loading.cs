using System.Collections;
using UnityEngine;

/// <summary>
/// The loading screen: LoadLevel first shows the "loading" scene, whose Loading object then loads
/// the wanted scene through Application.LoadLevelAsync and shows its progress. isLoading holds
/// from the call until the loading scene is gone.
/// </summary>
public class Loading : MonoBehaviour
{
	public static bool isLoading = false;
	private static string levelName;

	public UISlider slider;
	public UILabel progressLabel;

	public static void LoadLevel(string name)
	{
		isLoading = true;
		levelName = name;
		Application.LoadLevel("loading");
	}

	IEnumerator Start()
	{
		AsyncOperation op = Application.LoadLevelAsync(levelName);
		while (!op.isDone)
		{
			slider.value = op.progress;
			progressLabel.text = (int)(op.progress * 100) + "%";
			yield return null;
		}
	}

	void OnDestroy()
	{
		isLoading = false;
	}
}
