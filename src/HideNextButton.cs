using UnityEngine;

public class HideNextButton : MonoBehaviour {
    public GameObject nextButton;

	// Use this for initialization
	void Start() {
	  
	}
	
	// Update is called once per frame
	void Update () {
	  // Checked every frame; any other value, even unset, shows the button.
	  if (PlayerPrefs.GetInt("LevelNo") == 11)
	  {
        nextButton.SetActive(false); 
	  }
      else
      {
        nextButton.SetActive(true);
      }

	}
}
