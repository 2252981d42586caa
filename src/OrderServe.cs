/*
 * Acts as a drop target for served meals: when a collider enters, its tag is checked against this
 * object's name, with "Sandwitch" matching the object named "2" and "Burger" the one named "1". A
 * match hides this texture, tells the ServingPanel, hides the meal's second and third children,
 * empties the red circle whose index is the meal's name and counts the meal. A mismatch plays the
 * alarm and shows the red screen for 1.6 seconds.
 */
using UnityEngine;

public class OrderServe : MonoBehaviour
{
    public UITexture[] redCircle;
    public UITexture progressBar;
    public ServingPanel servingPanel;
    private bool firstime;
    public GameObject redscreen;
    // Use this for initialization
    void Start ()
    {
        firstime = true;
        // Replaces any ServingPanel set in the Inspector with the first one found in the scene.
        servingPanel = FindObjectOfType<ServingPanel>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnobjectPressed()
    {
       
    }

    public void OnobjectReleased()
    {
        // The hand navigation hint is hidden on the first release only; later releases skip this.
        if (firstime)
        {
            firstime = false;
           servingPanel.handNavigation.SetActive(false);
           
        }
        this.gameObject.GetComponent<UITexture>().enabled = false;
        // Invoke calls the method by name, so renaming OnObjectEnables breaks the re-enable
        // without any compile-time error.
        Invoke("OnObjectEnables", 0.5f);
    }

    void OnObjectEnables()
    {
        this.gameObject.GetComponent<UITexture>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
   {
   
    if (other.gameObject.tag == "Sandwitch")
        {
            if (this.gameObject.name == "2")
            {
                GetComponent<UITexture>().enabled = false; 
                servingPanel.OnOrderServe();
                    other.transform.GetChild(1).gameObject.SetActive(false);
                    other.transform.GetChild(2).gameObject.SetActive(false);
                    // The meal object's name must parse as an int within redCircle's length, or
                    // int.Parse or the array index throws.
                    redCircle[int.Parse(other.gameObject.name)].fillAmount = 0;
                    servingPanel.mealCounter = servingPanel.mealCounter + 1;
                    // The 15th served meal, taking the counter from 14 to 15, ends the game and
                    // runs the win check.
                    if (servingPanel.mealCounter >= 15)
                    {
                        servingPanel.OnGameOver();
                        servingPanel.CheckWinCondition(true);
                    }

                EmitShineParticles.Instance.EmitTheParticles();
                Debug.LogError("Correct meal");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayAlarmSound();
                redscreen.SetActive(true); 
                Invoke("OnRedScreenDisable", 1.6f);
            }
        }
    else if (other.gameObject.tag == "Burger")
    {
            if (this.gameObject.name == "1")
            {
                GetComponent<UITexture>().enabled = false; 
                servingPanel.OnOrderServe();
                other.transform.GetChild(1).gameObject.SetActive(false);
                other.transform.GetChild(2).gameObject.SetActive(false);
                redCircle[int.Parse(other.gameObject.name)].fillAmount = 0;
                servingPanel.mealCounter = servingPanel.mealCounter + 1;
                if (servingPanel.mealCounter >= 15)
                {
                    servingPanel.OnGameOver();
                    servingPanel.CheckWinCondition(true);
                }

                EmitShineParticles.Instance.EmitTheParticles();
                Debug.LogError("Correct meal");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayAlarmSound();
                redscreen.SetActive(true);
                Invoke("OnRedScreenDisable", 1.6f);
            }
        }
        
    }

    void OnRedScreenDisable()
    {
        redscreen.SetActive(false);
    }
    
}
