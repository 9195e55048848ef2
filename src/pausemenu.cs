/*
 * Pauses and resumes the game by setting Time.timeScale and swapping the pause button for the
 * resume menu. Either the Escape key or UI buttons that pass their name to OnButtonClick trigger
 * it.
 */
using UnityEngine;

public class pausemenu : MonoBehaviour {

    [SerializeField]
	public GameObject ResumeMenuParent;
	public GameObject Pausemenu;

	// Use this for initialization
	void Start () {
        ResumeMenuParent.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{

				// The current timeScale decides the direction, so Escape toggles whichever state
				// the buttons left.
				if(Time.timeScale!=0.0f)
				{
					Time.timeScale = 0.0f;
					Pausemenu.SetActive(false);
					ResumeMenuParent.SetActive(true);
				}else
					{
						Time.timeScale = 1.0f;
						ResumeMenuParent.SetActive(false);
						Pausemenu.SetActive(true);
					}
		}
	}


	/// <summary>
	/// Names other than the four cases are ignored.
	/// </summary>
	public void OnButtonClick(string ButtonName)
	{
			switch(ButtonName)
			{
				case "Pause":
				Time.timeScale = 0.0f;
				Pausemenu.SetActive(false);
				ResumeMenuParent.SetActive(true);

				break;

				case "Resume":
				Time.timeScale = 1.0f;
				ResumeMenuParent.SetActive(false);
				Pausemenu.SetActive(true);

				break;			

				
				case "PlayAgain":
				// timeScale is global and outlives the scene load, so it is set back to 1,
				// otherwise the reloaded level would stay frozen.
				Application.LoadLevel(Application.loadedLevelName);
				Time.timeScale = 1.0f;
				ResumeMenuParent.SetActive(false);	
				
				print("play btn Clicked");
				
				break;

				case "Home":
		        Time.timeScale = 1.0f;
				Application.LoadLevel("Menu");
				ResumeMenuParent.SetActive(false);
				break;
				
				
			}

	}
}
