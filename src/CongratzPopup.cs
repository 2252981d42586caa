/*
 * Shows the unlocked item's label and texture taken from InAppPurchases. A texture taller than 100
 * pixels is capped at height 100 with its aspect ratio kept. After five seconds the popup fades,
 * and one second later it pops.
 */
using UnityEngine;

public class CongratzPopup : BasePanel
{
    public UITexture imageHolder;
    public UILabel imageName;
    // Use this for initialization
    void Start()
    {
        imageName.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
        imageHolder.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
        imageHolder.MakePixelPerfect();
        if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 100)
        {
            imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            imageHolder.height = 100;
        }
        Invoke("HidePopup", 5);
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
