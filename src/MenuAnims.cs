/*
 * Animates the main menu in and asks GameConfigs for an ad after 1.5 s.
 */
using UnityEngine;

public class MenuAnims : MonoBehaviour {

	public GameObject Title;
	public GameObject PlayBtn;
	public GameObject SettingsBtn;
	public GameObject store;
	public GameObject bg;

	
	
	
	// Use this for initialization
	void Start ()
	{
		iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0,  "delay", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.ScaleFrom(bg, iTween.Hash("x", 0, "y", 0,  "delay", 0.6f, "easetype", iTween.EaseType.easeInOutBack));
		// Buttons rise from y -10 in the order Play at 0.9 s, store at 1.4 s and Settings at 1.8
		// s, while Title and bg grow from zero scale.
		iTween.MoveFrom(PlayBtn, iTween.Hash("y", -10, "time", 1.5f, "delay", 0.9f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(SettingsBtn, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.8f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(store, iTween.Hash("y", -10, "time", 1.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutBack));
	

		Invoke("DisplayAd", 1.5f);
	}

	void DisplayAd()
	{
		GameConfigs.Instance.ShowAd();
	}
}
