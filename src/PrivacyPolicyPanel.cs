/*
 * Privacy policy panel, whose OK button clicks and pops it.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {
	void Start () {
	    
	}

    public void OnOkButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }
}
