/*
 * Popup that closes itself: after 5 seconds its TweenAlpha plays forward, and one second later the
 * panel is popped from navigation.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
    void Start()
    {
        Invoke("HidePopup", 5f);
    }

    private void HidePopup()
    {
        this.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("PopPanel", 1f);
    }

    private void PopPanel()
    {
        GameNavigationController.Instance.PopMenu();
    }
}
