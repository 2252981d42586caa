/*
 * Final screen: rebuilds the drink, fries, table and background from the counters AddOnPanel saved
 * in GameManager, plays the final sound, starts a repeating "yummy" sound and shows the game-over
 * ad. Its buttons return to the main menu or the burger-making panel, share, or open more games.
 */
using UnityEngine;

public class BurgurEatingPanel : BasePanel {
	public UITexture drink;
	public UITexture fries;
	public UITexture backGroundTex;
	public UITexture tableTex;
	
	void Start () 
	{
		GoogleAnalytics.LogScreenView ("Final Screen");
		drink.mainTexture=Resources.Load<Texture>("Drinks/"+Singleton<GameManager>.Instance.drinkCounter);
		drink.MakePixelPerfect ();
		fries.mainTexture=Resources.Load<Texture>("Fries/"+Singleton<GameManager>.Instance.friesCounter);
		fries.MakePixelPerfect ();
		tableTex.mainTexture=Resources.Load<Texture>("Table/"+Singleton<GameManager>.Instance.tableCounter);
		backGroundTex.mainTexture=Resources.Load<Texture>("BG/"+Singleton<GameManager>.Instance.bgCounter);	
		// sound
		Singleton<SoundManager>.Instance.PlayFinalSound() ;
		// The first yummy sound plays at 4 s; OnYummySoundPlay then schedules itself 7 s later
		// each time, so it plays at 4, 11, 18 s and so on.
		Invoke ("OnYummySoundPlay",4.0f);
		// Show Ad
		ShowAd ();
		AdvertisementManager.Instance.firstSessionPlayed = true;
	}

	private void ShowAd()
	{
		// The banner is hidden before the GAMEOVER ad is requested.
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}

	void OnYummySoundPlay ()
	{
		Singleton<SoundManager>.Instance.PlayYummySound () ;
		Invoke ("OnYummySoundPlay",7.0f);
	}
	
	void Awake()
	{
		float width = GetComponent<UIPanel>().width;
		float height = GetComponent<UIPanel>().height;
	}
	
	// home button clicked
	public void OnHomeButtonClicked()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
	
	// replay button clicked
	public void OnReplayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// Replay pops the navigation stack back to the burger-making panel, not to the add-on
		// screen.
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.BurgurMakingPanel);	    
	}

	public void OnShareButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<NativeShareTest>.Instance.OnShare ();
	}

	public void OnMoreGamesButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<GameManager>.Instance.ShowMoreApps ();
	}
}
