/*
 * Spins a wheel to the 1-based prize index saved in PlayerPrefs. The offset is (index - 1) * (360
 * / numberOfItems) degrees using integer division, so 8 items and index 3 add 90 degrees. The
 * cross button reverses the slide-in tween and pops the panel a second later.
 */
using UnityEngine;

/// <summary>
/// Daily-bonus wheel that turns to the prize stored under "DailyBonusIndex".
/// </summary>
public class CongratulationPopUp : BasePanel
{
    public TweenRotation circle;
    public UILabel label;
    public UILabel itemTag;
    public int numberOfItems;
    public string[] itemNames;
    private string Daily_Bonus_Index = "DailyBonusIndex";
    // Use this for initialization
    void Start()
    {
        int index = PlayerPrefs.GetInt(Daily_Bonus_Index);
        circle.to.z += (index - 1) * (360 / numberOfItems);
        itemTag.text = itemNames[index - 1];
    }

    public void CongratulationCrossButtonClicked()
    {
        transform.GetComponent<TweenPosition>().PlayReverse();
        Invoke("PopPanel", 1);
    }

    private void PopPanel()
    {
        GameNavigationController.Instance.PopMenu();
    }

    /// <summary>
    /// Reveals the label and item-name tag, which start hidden.
    /// </summary>
    public void ShowLabelTag()
    {
        label.gameObject.SetActive(true);
        itemTag.gameObject.SetActive(true);
    }
}
