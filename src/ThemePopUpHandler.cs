/*
 * Shows a theme pop-up with three GUITexture elements that slide in on enable and slide out on
 * Escape or a tap on the close button. A tap on the buy button only plays its scaling animation
 * and logs a message. GoatMenuHandler.isPopUpEnable is true from the start of the entry until the
 * exit begins.
 */
using UnityEngine;

public class ThemePopUpHandler : MonoBehaviour {

	[SerializeField] private GameObject mg_ALL_THEMES;
	[SerializeField] private GameObject mg_CloseBtn;
	[SerializeField] private GameObject mg_BuyButton;

	private float delay = 0.2f;

	void OnEnable () {
		EntryAnimation();
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ExitAnimation();
		}
		
		if(Input.GetMouseButtonDown(0)) {
			InputHandler( Input.mousePosition );
		}
	}
	
	void InputHandler ( Vector2 position ) {
		
		if(mg_CloseBtn.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			OnButtonClick(mg_CloseBtn);
			ExitAnimation();
		}
		
		if(mg_BuyButton.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			OnButtonClick (mg_BuyButton);
			Debug.Log("inapps here 2");


		}
		
	}


	void OnButtonClick ( GameObject btnClick ) {
		// A missing ButtonScalingAnimation is added on the first tap, so every tapped button has
		// one before OnButtonClick is called on it.
		if (btnClick.GetComponent<ButtonScalingAnimation> () == false) {
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
	void EntryAnimation () {
		GoatMenuHandler.Instance.isPopUpEnable = true;
		
		// The elements are staggered by 0.05 s: panel at 0.1, close at 0.15 and buy at 0.2.
		delay = 0.1f;
		iTween.MoveTo(mg_ALL_THEMES, iTween.Hash("position", new Vector3(0.35f, 0.35f, 10.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f, 0.66f, 15.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f, 0.35f, 15.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
	}
	
	void ExitAnimation () {
		GoatMenuHandler.Instance.isPopUpEnable = false;
		
		delay = 0;
		iTween.MoveTo(mg_ALL_THEMES, iTween.Hash("position", new Vector3(0.35f, 1.0f, 10.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f, 1.0f, 15.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		// All three elements leave together with no delay, and only the buy button's tween carries
		// the callback, which deactivates the pop-up after 0.35 s.
		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f, -1.0f, 15.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}
	
	void OnExitAnimationComplete() {
		gameObject.SetActive(false);
	}
}
