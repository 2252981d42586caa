using UnityEngine;

/// <summary>
/// Base of every panel. The prefab says which state it is and whether it opens as a popup over the
/// panel below.
/// </summary>
public class BasePanel : MonoBehaviour
{
    public GameNavigationController.GameState state;
    public bool isPopup;
}
