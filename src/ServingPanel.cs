/*
 * Runs the timed serving round, where passengers ask for a sandwich or a burger, each request
 * marked by a red circle that empties. A countdown and a progress bar decide loss or win. Awake
 * freezes time until OnClickInstruction resumes it and places the first order; after that
 * InvokeRepeating raises orders, and FixedUpdate drives the one-second clock, checks the progress
 * bar and clears emptied orders. pessangersList holds recent passenger indices so a new order
 * avoids them, and OnGameOver stops spawning before CheckWinCondition picks the result screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServingPanel : BasePanel
{
	public UILabel timeText;
	public UITexture blueCircle;
	public GameObject[] pessangers;
	public GameObject[] tuts;
	public GameObject frame;
	public GameObject sidePanel;
	public GameObject bottomPanel;
	public GameObject servingBg;
	public GameObject airHostess;
	public GameObject settingPanel;
	public GameObject instructionPanel;
	public GameObject grid;
	public GameObject youWin;
	public GameObject youLose;
	public GameObject handNavigation;
	public UITexture[] redCircle;
	public float timerSpeed1;
	public float timerSpeed2;
	public UITexture progressBar;
	public float animationDuration;
	private float finalTime2;
	int rndPessangers1;
	int rndDish;
	int rndPessangers2;
	int rndDish2;
	int tutorialIndex;
	public bool isRedOn = false;
	bool isRedOn2 = false;
	bool isProgressing = false;
	public bool isgameStarted = false;
	public bool isPlayerWins = false;
	public bool isFirstTime = true;
	bool isFirstTime2 = true;
	public List<int> pessangersList;
	public GameObject[] offButton;
	public GameObject[] onButton;
	public GameObject[] sideGridColliders;
	public int mealCounter;
	public Vector3[] pos;
	public float timeAllowed;
	/// <summary>
	/// Counts down fixed-step time toward the next whole second of the countdown; it starts at 1 in
	/// Start.
	/// </summary>
	private float _timer;
	
	void Awake ()
	{
		isFirstTime = true;
		isFirstTime2 = true;
		// With timeScale at 0, FixedUpdate does not run and Invoke timers do not advance until
		// OnClickInstruction sets it back to 1.
		Time.timeScale = 0f;
	}
	
	void Start ()
	{
		GoogleAnalytics.LogScreenView("Serving Screen");
		Singleton<SoundManager>.Instance.PlayMenuBackgroundSound(Singleton<SoundManager>.Instance.servingSound);
		mealCounter = 0;
		isgameStarted = true;
		airHostess.SetActive (false);
		frame.SetActive (false);
		isProgressing = true;
		timeText.text = timeAllowed + "";
		_timer = 1f;
		
		// The first order comes after 5 seconds of scaled time. Orders then repeat at one interval
		// drawn once here from 5 to 9 seconds, and that interval is not re-rolled for each order.
		InvokeRepeating ("RandomOrder", 5f, Random.Range (5f, 9f));
	}
	
	void RandomOrder ()
	{
		OnPessangersOrder ();
		Debug.Log ("sf");
	}
	
	void OnDoubleOrder ()
	{
		OnPessangersOrder2 ();
	}
	
	public void OnPessangersOrder ()
	{
		Singleton<SoundManager>.Instance.PlayRingSound();
		// Integer Random.Range excludes the top value, so the passenger is 0 to 5 and the dish
		// child is 1 or 2.
		rndPessangers1 = Random.Range (0, 6);
		rndDish = Random.Range (1, 3);
		// pessangersList needs at least three entries, or indexing throws. A draw matching any of
		// the first three is rejected and the method recurses. For example, with [0,2,4], a draw
		// of 2 retries, while a draw of 5 is accepted; the list becomes [0,2,4,5] and is then
		// trimmed to [2,4,5].
		if (rndPessangers1 != pessangersList [0] && rndPessangers1 != pessangersList [1] && rndPessangers1 != pessangersList[2]) {
			// Only the first accepted order shows a tutorial, and tutorialIndex remembers which
			// one so OnCharachterClicked can hide it.
			if(isFirstTime){
				tuts[rndPessangers1].SetActive (true);
				isFirstTime = false;
				tutorialIndex=rndPessangers1;
			}
			redCircle [rndPessangers1].gameObject.SetActive (true);
			pessangers [rndPessangers1].transform.GetChild (rndDish).gameObject.SetActive (true);
			pessangers [rndPessangers1].GetComponent<BoxCollider> ().enabled = true;
			// The tag records the wanted dish, and FixedUpdate resets it to OrderDone when the
			// order expires.
			if (rndDish == 1) {
				pessangers [rndPessangers1].tag = "Sandwitch";
			} else if (rndDish == 2) {
				pessangers [rndPessangers1].tag = "Burger";
			}
			isRedOn = true;
			pessangersList.Add (rndPessangers1);
			// The list grows by one and then drops its oldest entry, so at rest it holds the three
			// most recent passengers.
			if (pessangersList.Count == 4) {
				OnRemoveFromList ();
			}
		} else {
			OnPessangersOrder ();
		}
	}
	
	/// <summary>
	/// Same draw and exclusion as OnPessangersOrder, for the second order slot, without the ring
	/// sound or tutorial. This slot's shrink speed finalTime2 is drawn between timerSpeed1 and
	/// timerSpeed2.
	/// </summary>
	public void OnPessangersOrder2 ()
	{
		rndPessangers2 = Random.Range (0, 6);
		rndDish2 = Random.Range (1, 3);
		if (rndPessangers2 != pessangersList [0] && rndPessangers2 != pessangersList [1] && rndPessangers2 != pessangersList[2]) {			
			finalTime2 = Random.Range (timerSpeed1, timerSpeed2);
			redCircle [rndPessangers2].gameObject.SetActive (true);
			pessangers [rndPessangers2].transform.GetChild (rndDish2).gameObject.SetActive (true);
			pessangers [rndPessangers2].GetComponent<BoxCollider> ().enabled = true;
			if (rndDish2 == 1) {
				pessangers [rndPessangers2].tag = "Sandwitch";
			} else if (rndDish2 == 2) {
				pessangers [rndPessangers2].tag = "Burger";
			}
			isRedOn2 = true;
			pessangersList.Add (rndPessangers2);
			if (pessangersList.Count == 4) {
				OnRemoveFromList ();
			}
		} else {
			OnPessangersOrder2 ();
		}
	}
	
	void FixedUpdate ()
	{
		// Each whole second of fixed-step time takes one from timeAllowed and grows the blue
		// circle by 0.0112, so about 89 seconds fill it.
		_timer -= Time.fixedDeltaTime;
		if (_timer <= 0 && isgameStarted) {
			timeAllowed--;
			timeText.text = timeAllowed + "";
			blueCircle.fillAmount += 0.0112f;
			_timer = 1.0f;
			// Running out of time is a loss. Because OnGameOver clears isgameStarted, the
			// countdown and the first-slot refill below stop from the next step on.
			if (timeAllowed <= 0) {
				OnGameOver ();
				CheckWinCondition (false);
			}
		}
		
		// The full-bar game over fires once only, and only while the round is on.
		if ( isProgressing && isgameStarted && progressBar.fillAmount >= 1.0f ) {
			OnGameOver ();
			CheckWinCondition (true);
			isProgressing = false;
		}
		
		// Nothing in this method lowers the first slot's fill. This block only reacts once the
		// fill drops below 0.0011: it hides the circle, refills it to 1 for reuse, closes the
		// passenger's collider and removes the dish.
		if (isRedOn && redCircle [rndPessangers1].fillAmount < 0.0011f) {
			redCircle [rndPessangers1].gameObject.SetActive (false);
			redCircle [rndPessangers1].fillAmount = 1f;
			pessangers [rndPessangers1].transform.GetChild (rndDish).gameObject.SetActive (false);
			pessangers [rndPessangers1].GetComponent<BoxCollider> ().enabled = false;
			pessangers [rndPessangers1].tag = "OrderDone";
			isRedOn = false;
			// An expired order is cleared and, while the round is on, replaced with a new one at once.
			if (isgameStarted)
				OnPessangersOrder ();
		}
		if (isRedOn2) {
			// The second slot's circle shrinks by finalTime2 every fixed step. For example, 0.01
			// per step empties it in 100 steps, which is 2 seconds at the default 0.02 fixed
			// timestep.
			redCircle [rndPessangers2].fillAmount -= finalTime2;
			if (redCircle [rndPessangers2].fillAmount < 0.0011f) {
				redCircle [rndPessangers2].gameObject.SetActive (false);
				redCircle [rndPessangers2].fillAmount = 1f;
				pessangers [rndPessangers2].transform.GetChild (rndDish2).gameObject.SetActive (false);
				pessangers [rndPessangers2].GetComponent<BoxCollider> ().enabled = false;
				pessangers [rndPessangers2].tag = "OrderDone";
				isRedOn2 = false;
				
				OnPessangersOrder2 ();
			}
		}
	}
	
	public void OnGameOver ()
	{
		// The round is over: the clock stops and no more orders come.
		isgameStarted = false;
		// Only the repeating order timer is cancelled. PlayCharacterTweens runs after
		// animationDuration to stop the hostess sprite animation.
		CancelInvoke ("RandomOrder");
		settingPanel.SetActive (false);
		airHostess.SetActive (true);
		Invoke ("PlayCharacterTweens", animationDuration);
		frame.SetActive (true);
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
		sidePanel.SetActive (false);
		bottomPanel.SetActive (false);
		// The serving background's collider is switched off, so it no longer receives clicks
		// behind the end frame.
		servingBg.GetComponent<BoxCollider> ().enabled = false;
	}
	
	public void OnClickHome ()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}
	
	void OnRemoveFromList ()
	{
		// Removing by the value at index 0 deletes that first occurrence, which is the oldest
		// entry.
		pessangersList.Remove (pessangersList [0]);
	}
	
	void PlayCharacterTweens ()
	{
		airHostess.GetComponent<UI2DSpriteAnimation> ().enabled = false;
	}
	
	public void OnClickInstruction ()
	{
		// Resumes the time frozen in Awake and places the first order at once, ahead of the
		// 5-second repeating timer.
		Time.timeScale = 1f;
		instructionPanel.SetActive (false);
		OnPessangersOrder ();
	}
	
	public void OnclickHome ()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}
	
	public void OnclickShare ()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<NativeShareTest>.Instance.OnShare();
		foreach (GameObject button in offButton) {
			button.SetActive (false);
		}
		foreach (GameObject button in onButton) {
			button.SetActive (true);
		}
		// For one second the offButton objects are hidden and the onButton objects are shown,
		// after which the coroutine swaps them back.
		StartCoroutine (DeActivePanels (1.0f));
	}
	
	IEnumerator DeActivePanels (float duration)
	{
		yield return new WaitForSeconds (duration);
		foreach (GameObject button in offButton) {
			button.SetActive (true);
		}
		foreach (GameObject button in onButton) {
			button.SetActive (false);
		}
	}
	
	public void OnClickReplay ()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.ServingPanel);
	}
	
	public void OnCharachterClicked (GameObject Item)
	{
		// The first character click hides the tutorial chosen in OnPessangersOrder and shows the
		// hand pointer, and this happens only once.
		if (isFirstTime2) {
			handNavigation.SetActive (true);
			tuts [tutorialIndex].SetActive (false);
			isFirstTime2 = false;
		}
		// The clicked object's name must parse to an index into pos. The grid tweens to that
		// position, and 1.1 seconds later SetNextPosition makes the reached position the next
		// tween's start.
		int index = int.Parse (Item.name);
		
		grid.GetComponent<TweenPosition> ().to = pos [index];
		grid.GetComponent<TweenPosition> ().PlayForward ();
		Invoke ("SetNextPosition", 1.1f);
	}
	
	void SetNextPosition ()
	{
		grid.GetComponent<TweenPosition> ().from = grid.transform.localPosition;
		grid.GetComponent<TweenPosition> ().ResetToBeginning ();
	}
	
	/// <summary>
	/// Enables only the collider at index and disables all the others, so an index outside the
	/// array leaves every collider off.
	/// </summary>
	void DisableColliders (int index)
	{
		for (int i = 0; i < sideGridColliders.Length; i++) {
			if (i == index)
				sideGridColliders [i].GetComponent<BoxCollider> ().enabled = true;
			else
				sideGridColliders [i].GetComponent<BoxCollider> ().enabled = false;
		}
	}
	
	public void OnOrderServe ()
	{
		// Each served order adds 0.067, so 15 serves reach 1.005, which triggers the win branch in
		// FixedUpdate.
		progressBar.fillAmount += 0.067f;
	}
	
	public void CheckWinCondition (bool resultstatus)
	{
		// A value of true shows the win screen and false shows the lose screen. The timeout passes
		// false and a full progress bar passes true.
		if (resultstatus == true) {
			youWin.SetActive (true);
			youLose.SetActive (false);
		} else if (resultstatus == false) {
			youWin.SetActive (false);
			youLose.SetActive (true);
		}
	}
}
