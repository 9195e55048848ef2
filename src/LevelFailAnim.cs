/*
 * Plays the level-failed intro: Title grows from zero scale, Retry, Home and More rise from y -10
 * at 0.9, 1.4 and 1.8 s, and an ad is requested from GameConfigs after 1.5 s.
 */
using UnityEngine;

public class LevelFailAnim : MonoBehaviour 
{

	public GameObject Title;
	public GameObject Retry;
	public GameObject Home;
	public GameObject More;
	

	// Use this for initialization
	void Start () 
	{
		iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0,  "delay", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(Retry, iTween.Hash("y", -10, "time", 1.5f, "delay", 0.9f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(Home, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(More, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.8f, "easetype", iTween.EaseType.easeInOutBack));

		Invoke("DisplayAd", 1.5f);
	}

	/// <summary>
	/// Relies on a GameConfigs object having run Awake, otherwise Instance is null.
	/// </summary>
	void DisplayAd()
	{
		GameConfigs.Instance.ShowAd();
	}
}
