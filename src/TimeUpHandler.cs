/*
 * Runs the time-up panel. OnEnable fades in the background and score and slides in the home and
 * more-games buttons, with the animation flag held until the last tween starts. Each left click is
 * hit-tested against the button rects; home and retry store a scene name in PlayerPrefs and load
 * the Loading scene. During game over, Escape is routed to GameplayManager as a retry.
 */
using UnityEngine;

public class TimeUpHandler : MonoBehaviour
{
	
	[SerializeField]
	private GameObject mg_BG;
	[SerializeField]
	private GameObject mg_ScoreBase;
	[SerializeField]
	private GameObject mg_Home;
	[SerializeField]
	private GameObject mg_Retry;
	[SerializeField]
	private GameObject mg_MG;

	private float f_delay;
	
	void Awake()
	{
		// Awake runs before Start, so f_delay is still 0 here and both elements are hidden at
		// once.
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_ScoreBase, iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
	}

	void Start()
	{
		f_delay = 0.2f;
	}

	void Update()
	{
		if(GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState && Input.GetKeyDown(KeyCode.Escape))
		{
			GameplayManager.Instance._sButtonClickTag = "RetryButton";
			GameplayManager.Instance.ButtonClickAnimationComplete();
		}
		if(Input.GetMouseButtonDown(0))
		{
			InputHandler(Input.mousePosition);
		}
	}

	/// <summary>
	/// The buttons are tested one after another with separate ifs, not else-ifs.
	/// </summary>
	void InputHandler(Vector2 position)
	{
		if(mg_Home.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			PlayerPrefs.SetString("LevelToLoad","Menu");
			Application.LoadLevel("Loading");
		}
		
		if(mg_Retry.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			// Retry reloads only these three scene names; any other value of g_sSceneToBeLoaded
			// leaves the click with no effect.
			if(GlobalVariables.g_sSceneToBeLoaded=="Village_Theme")
			{
				PlayerPrefs.SetString("LevelToLoad","Village_Theme");
				Application.LoadLevel("Loading");
			}
			else if(GlobalVariables.g_sSceneToBeLoaded=="Jungle_Theme")
			{
				PlayerPrefs.SetString("LevelToLoad","Jungle_Theme");
				Application.LoadLevel("Loading");
			}
			else if(GlobalVariables.g_sSceneToBeLoaded=="City_Theme")
			{
				PlayerPrefs.SetString("LevelToLoad","City_Theme");
				Application.LoadLevel("Loading");
			}
		}
		if(mg_MG.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			Debug.Log("More games");
		}
	}
	
	void OnEnable()
	{
		AnimateButtons();
	}
	
	void AnimateButtons()
	{
		// Stagger: background at 0.1, score at 0.3, home at 0.5, more-games at 0.7 seconds, the
		// same moment disableTouch is invoked.
		f_delay = 0.1f;
		
		iTween.FadeTo(mg_BG, iTween.Hash("a", 1, "time", 0.5f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo(mg_ScoreBase, iTween.Hash("a", 1f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;

		iTween.MoveTo(mg_Home, iTween.Hash("position", new Vector3(0.19f, 0.21f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo(mg_MG, iTween.Hash("position", new Vector3(0.58f, 0.21f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		GlobalVariables.g_bIsAnimationAvailable = true;
		Invoke("disableTouch", f_delay);
	}

	void levelFailAds()
	{
		Debug.Log("101: HIIIIII");
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvailable = false;
	}
}
