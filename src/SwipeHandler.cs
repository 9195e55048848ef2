using UnityEngine;

/// <summary>
/// Turns drags inside a screen rect into pages. smoothValue follows the pointer while it is held
/// and then eases to currentValue, the page nearest to where it was released.
/// </summary>
public class SwipeHandler : MonoBehaviour
{
	private static SwipeHandler _instance = null;
	public static SwipeHandler SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(SwipeHandler)) as SwipeHandler;
			}
			return _instance;
		}
	}

	public bool skipAutoSetup = false;
	public bool clickEdgeToSwitch = true;
	public int NumberOfLevel;
	public int maxValue;
	public float partWidth = 1f;
	public int startValue;
	public int currentValue;
	public float smoothValue;

	private Rect mouseRect;
	private bool isDragging;
	private float pressX;
	private float pressValue;

	void Start ()
	{
		if (!skipAutoSetup)
			Setup();
	}

	public void SetMouseRect (Rect rect)
	{
		mouseRect = rect;
	}

	public void Setup ()
	{
		currentValue = (int)Mathf.Clamp(startValue, 0, maxValue);
		smoothValue = currentValue;
	}

	void Update ()
	{
		Vector2 position = Input.mousePosition;
		if (Input.GetMouseButtonDown(0) && mouseRect.Contains(position))
		{
			isDragging = true;
			pressX = position.x;
			pressValue = smoothValue;
		}

		if (isDragging && Input.GetMouseButton(0))
		{
			// Dragging to the left moves on to the higher pages.
			smoothValue = Mathf.Clamp(pressValue + (pressX - position.x) / partWidth, 0, maxValue);
		}
		else if (isDragging && Input.GetMouseButtonUp(0))
		{
			isDragging = false;
			if (clickEdgeToSwitch && Mathf.Abs(position.x - pressX) < 5)
			{
				// A tap on the left or right tenth of the rect steps one page.
				if (position.x < mouseRect.x + mouseRect.width * 0.1f)
					currentValue--;
				else if (position.x > mouseRect.x + mouseRect.width * 0.9f)
					currentValue++;
			}
			else
			{
				currentValue = Mathf.RoundToInt(smoothValue);
			}
			currentValue = (int)Mathf.Clamp(currentValue, 0, maxValue);
		}
		else if (!isDragging)
		{
			smoothValue = Mathf.MoveTowards(smoothValue, currentValue, Time.deltaTime * 4);
		}
	}
}
