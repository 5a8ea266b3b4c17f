/*
 * Opens the tutorial panel of the enclosing UIFightResult, then waits one fixed update before
 * enabling the next button's BoxCollider so it cannot be clicked in the same step.
 */
using Spine;
using System.Collections;
using UnityEngine;

public class TalsaRiaTeachEventScript : MonoBehaviour {

    public GameObject nextBtn;

    public void OpenTeachUi()
    {
        UIFightResult result = gameObject.GetComponentInParent<UIFightResult>();
        result.ActiveTeach(true);
        StartCoroutine(ActiveBtn());
    }

    IEnumerator ActiveBtn()
    {
        yield return new WaitForFixedUpdate();
        nextBtn.GetComponent<BoxCollider>().enabled = true;
    }

}
