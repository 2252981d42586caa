/*
 * Shows a row of stars the player fills by tapping, then routes the rating when Rate is pressed.
 * One to three stars opens a pre-filled email, while zero or more than three opens the store page.
 * Start must collect the star children before any tap arrives. Each tapped star carries its count
 * as its object name, and Enable paints that many stars full in child order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RateScript : BasePanel {
	public Texture emptyStar;
	public Texture fullStar;
	private List<GameObject> stars;
	public GameObject starsRoot;
	private int currentStars = 0;
	
	string rateUsURL = "market://details?id=com.zalvovo.android.flightattendantsgirls";

	void Start ()
	{	
		stars = new List<GameObject>();
		foreach (Transform child in starsRoot.transform)
			stars.Add(child.gameObject);
		
		currentStars = 0;
	}
	
	void DisableAll ()
	{
		foreach (GameObject star in stars) {
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	
	void Enable (int count)
	{
		DisableAll ();
		for (int i = 0; i < count; i++)
			stars [i].GetComponent<UITexture>().mainTexture = fullStar;
	}
	
	public void btnStarClicked (GameObject star)
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// The star's object name must parse as an integer from 1 up to the number of star
		// children. For example, a star named "3" fills the first three stars, while a non-numeric
		// name throws FormatException.
		int count = int.Parse (star.gameObject.name);
		Enable (count);
		currentStars = count;
	}
	
	public void btnNotNow ()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GoogleAnalytics.LogEvent ("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu ();
	}
	
	public void btnRate ()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		// Exactly one branch runs, after the menu has already been popped. Two stars goes to
		// email, while four stars or 0 (no star ever tapped) goes to the store link.
		if (currentStars <= 3 && currentStars > 0) {
			GoogleAnalytics.LogEvent ("Feedback", "Rate", "Email", 0);
			SendEmail ();
			return;
		} else if (currentStars > 3 || currentStars == 0) {
			GoogleAnalytics.LogEvent ("Feedback", "Rate", "Store", 0);	
			Application.OpenURL (rateUsURL);
		}
	}
	
	void SendEmail ()
	{
		string email = "info@unitmgames.com";
		string subject = MyEscapeURL ("Deficiencies in Flight Attendants Girls");
		string body = MyEscapeURL ("Hello! Following is what is think can improve the game Flight Attendants Girls\nSent from Android");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}
}
