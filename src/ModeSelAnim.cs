/*
 * Animates the mode selection screen in. Title scales up from zero with an elastic ease over 1.5
 * s. After 0.4 s, Career and Home slide in from x -10 and FreePlay slides in from x 10, on the
 * opposite side.
 */
using UnityEngine;

public class ModeSelAnim : MonoBehaviour {

	public GameObject Title;
	public GameObject Career;
	public GameObject FreePlay;
	public GameObject Home;

	// Use this for initialization
	void Start () {
	

		iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0, "time", 1.5f, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveFrom(Career, iTween.Hash("x", -10, "time", 1.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(FreePlay, iTween.Hash("x", 10, "time", 1.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveFrom(Home, iTween.Hash("x", -10, "time", 1.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutBack));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
