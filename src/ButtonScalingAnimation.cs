using UnityEngine;

/// <summary>
/// A short press animation: the button grows back to its own scale from a smaller one.
/// </summary>
public class ButtonScalingAnimation : MonoBehaviour {

	public void OnButtonClick () {
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", transform.localScale * 0.8f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
	}
}
