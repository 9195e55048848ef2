using UnityEngine;

/// <summary>
/// Scales rects laid out for a 1280x720 screen to the device's screen.
/// </summary>
public static class ScaleController {

	public static Rect scaledRect (float x, float y, float width, float height) {
		float scaleX = Screen.width / 1280.0f;
		float scaleY = Screen.height / 720.0f;
		return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}
}
