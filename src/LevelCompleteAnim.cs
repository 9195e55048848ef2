/*
 * Plays the level-complete intro, advances the saved task progress after 0.1 s and asks
 * GameConfigs for an ad after 1.8 s.
 */
using UnityEngine;

public class LevelCompleteAnim : MonoBehaviour 
{

	public GameObject Title;
	public GameObject Next;
	public GameObject Home;
	public GameObject More;
	

	// Use this for initialization
	void Start () 
	{
		// Title grows from zero scale and the buttons rise from y -10 one after another, at 0.9,
		// 1.4 and 1.8 s.
		iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0,  "delay", 0.5f, "easetype", iTween.EaseType.easeInOutBack));

		iTween.MoveFrom(Next, iTween.Hash("y", -10, "time", 1.5f, "delay", 0.9f, "easetype", iTween.EaseType.easeInOutBack));

		iTween.MoveFrom(Home, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutBack));

		iTween.MoveFrom(More, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.8f, "easetype", iTween.EaseType.easeInOutBack));

		Invoke ("SetToNextTask", 0.1f);


		Invoke ("DisplayAd", 1.8f);
	}

	/// <summary>
	/// taskIndex rises by one until it reaches 3; a missing key reads 0 and becomes 1. A completion
	/// with taskIndex already 3 sets IsRandomTask to 1, and because this check runs before the
	/// increment, the step from 2 to 3 does not yet set it.
	/// </summary>
	void SetToNextTask()
	{
		if(PlayerPrefs.GetInt("taskIndex") == 3 && PlayerPrefs.GetInt("IsRandomTask") == 0)
		{
			PlayerPrefs.SetInt("IsRandomTask", 1);
		}
		if(PlayerPrefs.GetInt("taskIndex") < 3)
		{
			PlayerPrefs.SetInt("taskIndex", PlayerPrefs.GetInt("taskIndex") +1);
		} 
	}
	
	void DisplayAd()
	{
		GameConfigs.Instance.ShowAd();
	}
}
