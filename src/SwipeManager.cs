/*
 * Lays the obj transforms out in a horizontal row and scrolls them with the shared SwipeHandler's
 * smoothValue. Start configures that handler once, OnEnable rewinds it to the first position, and
 * Update places every item again each frame.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
	private static SwipeManager _instance = null;
	public static SwipeManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(SwipeManager)) as SwipeManager;
			}
			return _instance;
		}
	}
	
	public Transform[] obj = new Transform[0];

	public float minXPos;
	public float maxXPos = 115f;
	public int maxValue = 3;
	private float xDist;
	private float swipeSmoothFactor = 1f;

	void Start ()
	{
		xDist = maxXPos - minXPos;

		SwipeHandler.SharedInstance.skipAutoSetup=true;
		SwipeHandler.SharedInstance.clickEdgeToSwitch=false;
		SwipeHandler.SharedInstance.SetMouseRect(ScaleController.scaledRect(0, 145f, 1280, 480));
		SwipeHandler.SharedInstance.NumberOfLevel = obj.Length;
		// The handler's range is the item count minus maxValue, so with five items and maxValue 3
		// the swipe runs from 0 to 2.
		SwipeHandler.SharedInstance.maxValue= SwipeHandler.SharedInstance.NumberOfLevel-maxValue;
		SwipeHandler.SharedInstance.partWidth=960/SwipeHandler.SharedInstance.maxValue;
		SwipeHandler.SharedInstance.Setup();
		swipeSmoothFactor	=	1f/SwipeHandler.SharedInstance.maxValue;
	}

	void OnEnable()
	{
		SwipeHandler.SharedInstance.startValue=0;
		SwipeHandler.SharedInstance.currentValue=0;
		SwipeHandler.SharedInstance.Setup();
	}

	void Update ()
	{	
		for(int i=0; i<SwipeHandler.SharedInstance.NumberOfLevel ;i++)
			obj[i].position=new Vector3(minXPos +  i*(xDist*swipeSmoothFactor) - SwipeHandler.SharedInstance.smoothValue*swipeSmoothFactor *xDist,obj[i].position.y,obj[i].position.z);
	}
}
