using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stack of panels. A panel opens as a new copy of its prefab, under this object.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
    public enum GameState
    {
        MainMenu,
        SelectionScene,
        BurgurMakingPanel,
        AddOnPanel,
        BurgurEatingPanel,
        DressUpPanel,
        ServingPanel,
        PrivacyPolicy,
        DailyBonusPopUp,
        DailyBonusCongratulations,
        RateUsPopUp,
        Store,
        WatchVideoPopUp,
        TryLaterVideoPopUp,
        Congratulations,
        StoreCongratsPopup
    }

    /// <summary>
    /// One prefab per state, handed in by the scene.
    /// </summary>
    public BasePanel[] panels;

    private List<GameState> states = new List<GameState>();
    /// <summary>
    /// The open copy of each state on the stack; null while it is hidden.
    /// </summary>
    private List<BasePanel> shown = new List<BasePanel>();

    public BasePanel topPanel
    {
        get { return shown.Count > 0 ? shown[shown.Count - 1] : null; }
    }

    void Start()
    {
        PushPanel(GameState.MainMenu);
    }

    /// <summary>
    /// Unless the state is a popup, every panel now shown is hidden. Then the state opens on top.
    /// </summary>
    public void PushPanel(GameState state)
    {
        if (!Prefab(state).isPopup)
        {
            for (int i = 0; i < shown.Count; i++)
            {
                Hide(i);
            }
        }
        states.Add(state);
        shown.Add(Open(state));
    }

    /// <summary>
    /// Takes the top panel off; the one now on top shows again.
    /// </summary>
    public void PopMenu()
    {
        TakeTopOff();
        ShowTop();
    }

    /// <summary>
    /// Takes panels off until the state is on top, then shows it.
    /// </summary>
    public void PopMenuToState(GameState state)
    {
        while (states.Count > 0 && states[states.Count - 1] != state)
        {
            TakeTopOff();
        }
        ShowTop();
    }

    private void TakeTopOff()
    {
        Hide(states.Count - 1);
        states.RemoveAt(states.Count - 1);
        shown.RemoveAt(shown.Count - 1);
    }

    private void ShowTop()
    {
        int top = states.Count - 1;
        if (top >= 0 && shown[top] == null)
        {
            shown[top] = Open(states[top]);
        }
    }

    private void Hide(int index)
    {
        if (shown[index] != null)
        {
            Destroy(shown[index].gameObject);
            shown[index] = null;
        }
    }

    private BasePanel Open(GameState state)
    {
        return NGUITools.AddChild(gameObject, Prefab(state).gameObject).GetComponent<BasePanel>();
    }

    private BasePanel Prefab(GameState state)
    {
        foreach (BasePanel panel in panels)
        {
            if (panel.state == state)
            {
                return panel;
            }
        }
        return null;
    }
}
