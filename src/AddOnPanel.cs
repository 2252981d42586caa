/*
 * Lets the player cycle through drink, fries, table and background images around the burger taken
 * from GameManager, then snapshots the panel and passes the choices on to the eating panel. Each
 * button moves its own counter forward and loads the Resources asset at "Folder/N". The Next
 * button hides the objects listed in itemsToTurnOff and starts captureScreen, which fills tex. It
 * then copies the four counters into GameManager, and 0.1 s later callEating stores a copy of tex
 * and pushes the eating panel.
 */
using UnityEngine;
using System.Collections;

public class AddOnPanel : BasePanel {
	public UITexture drink;
	public UITexture fries;
	public UITexture backGroundTex;
	public UITexture tableTex;
	public GameObject burgurPanel;
	int drinkCounter = 1;
	int bgCounter = 1;
	int friesCounter = 1;
	int tableCounter = 1;
	public GameObject [] itemsToTurnOff;
	Texture2D tex;

	void Start () 
	{
		GoogleAnalytics.LogScreenView ("Toppings Screen");
		// Instantiates GameManager's burgurObject as a child of burgurPanel, so the burger built
		// earlier appears under the add-ons.
		NGUITools.AddChild (burgurPanel, Singleton<GameManager>.Instance.burgurObject);
	}
	
	void Update ()
	{
	}

	public void OnCokeButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayTapButtonSound ();
		// The counter starts at 1, so the first tap shows drink 2; after 5 it resets to 0 and
		// becomes 1, keeping the range 1 to 5.
		if(drinkCounter > 4)
		{
			drinkCounter = 0;
		}
		drinkCounter+=1;
		drink.gameObject.SetActive (true);
		drink.mainTexture=Resources.Load<Texture>("Drinks/"+drinkCounter);
		// Resizes the widget to the loaded texture's own size; the table and background images are
		// not resized.
		drink.MakePixelPerfect ();
	}
	public void OnFriesButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayTapButtonSound ();
		// Fries cycle 2, 3, 4, 1, …: at 4 the counter resets to 0 and then becomes 1.
		if(friesCounter > 3)
		{
			friesCounter = 0;
		}
		friesCounter+=1;
		fries.gameObject.SetActive (true);
		fries.mainTexture=Resources.Load<Texture>("Fries/"+friesCounter);
		fries.MakePixelPerfect ();
	}
	public void OnTableButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayTapButtonSound ();
		if(tableCounter > 3)
		{
			tableCounter = 0;
		}
		tableCounter+=1;
		tableTex.mainTexture=Resources.Load<Texture>("Table/"+tableCounter);
	}
	public void OnBGButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayTapButtonSound ();
		if(bgCounter > 4)
		{
			bgCounter = 0;
		}
		bgCounter+=1;
		backGroundTex.mainTexture=Resources.Load<Texture>("BG/"+bgCounter);
	}

	IEnumerator captureScreen()
	{
		// ReadPixels needs the frame fully rendered, so reading waits until the end of the frame.
		yield return new WaitForEndOfFrame ();
		float width = GetComponent<UIPanel>().width;
		float height = GetComponent<UIPanel>().height;
		// Sized to the panel, rounded up; for example, a width of 1023.4 gives 1024 pixels, read
		// from the screen's bottom-left corner.
		tex = new Texture2D (Mathf.CeilToInt(width),Mathf.CeilToInt(height),TextureFormat.ARGB32, false);
		tex.ReadPixels(new Rect(0,0,Mathf.CeilToInt(width),Mathf.CeilToInt(height)),0,0);
		tex.Apply();
	} 

	public void OnNextButtonClicked()
	{
		// invisible the BG
		for (int i = 0; i < itemsToTurnOff.Length; i++)
		{
			itemsToTurnOff[i].SetActive (false);
		}
        // capture the screenshot of main burgur
		StartCoroutine (captureScreen ());
		Singleton<GameManager>.Instance.bgCounter = bgCounter;
		Singleton<GameManager>.Instance.tableCounter = tableCounter;
		Singleton<GameManager>.Instance.drinkCounter = drinkCounter;
		Singleton<GameManager>.Instance.friesCounter = friesCounter;
		
		// The delay leaves time for captureScreen to resume at the end of this frame and fill tex
		// before callEating copies it.
		Invoke ("callEating", 0.1f);
	}

	private void callEating()
	{
		if (Singleton<GameManager>.Instance.burgurImage != null)
		{
			// Destroys the previous snapshot so repeated plays don't accumulate textures. The
			// stored image is a separate copy of tex, so tex itself is destroyed once copied.
			Destroy (Singleton<GameManager>.Instance.burgurImage);
		}
		Singleton<GameManager>.Instance.burgurImage = Object.Instantiate (tex);
		Destroy (tex);
		
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BurgurEatingPanel);
	}
}
