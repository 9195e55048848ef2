using UnityEngine;

public enum eCURRENTPAGE { Menu, ThemeSelection, Settings, Store }

/// <summary>
/// The menu camera. Every page stands 30 degrees from the menu page.
/// </summary>
public class MenuPageCameraScript : MonoBehaviour {

	public static MenuPageCameraScript mInstance;

	public eCURRENTPAGE mCurrentPage = eCURRENTPAGE.Menu;

	void Awake () {
		mInstance = this;
	}

	public void rotateCameraBasedOnButtonClick (Vector3 rotation, eCURRENTPAGE page) {
		transform.Rotate(rotation);
		mCurrentPage = page;
	}
}
