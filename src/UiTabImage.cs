/*
 * Handles a group of image tabs under one parent. Clicking a tab shows its active sprite and turns
 * off its collider; every sibling shows its inactive sprite and stays clickable, and the target
 * receives OnTabChanged.
 */
using UnityEngine;

public class UiTabImage : MonoBehaviour
{
    public GameObject target;
    public UiTabImage[] tabs;
    public UISprite activeSprite;
    public UISprite inactiveSprite;
    public bool isStart = false;

    private BoxCollider box;

    void Awake()
    {
        // The search includes this object itself, so the loop in OnClick also sets this tab, to
        // active.
        tabs = transform.parent.GetComponentsInChildren<UiTabImage>();
        box = GetComponent<BoxCollider>();
    }

    void Start()
    {
        if (isStart)
        {
            OnClick();
        }
    }

    public void SetInactive(bool b)
    {
        inactiveSprite.gameObject.SetActive(b);
        activeSprite.gameObject.SetActive(!b);
        // The collider is on only while the tab is inactive, so the selected tab ignores further
        // clicks.
        box.enabled = b;
    }

    public void OnClick()
    {
        foreach (UiTabImage tab in tabs)
        {
            tab.SetInactive(tab != this);
        }

        if (target != null)
        {
            target.SendMessage("OnTabChanged", this);
			Teach.HandleOnClick(this.gameObject);
        }
    }
}
