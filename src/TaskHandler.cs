using UnityEngine;

/// <summary>
/// The level's task: how many of each target it asks for (task1..task4) and how many were hit
/// (mtFirst..mtFourth). LevelCompleteAnim moves taskIndex on after each level.
/// </summary>
public class TaskHandler : MonoBehaviour {
	private static TaskHandler _instance;
	
	public static TaskHandler Instance {
		get {
			if ( _instance == null ) {
				_instance = FindObjectOfType<TaskHandler>();
			} 
			return _instance;
		}
	}

	public int task1;
	public int task2;
	public int task3;
	public int task4;

	public int mtFirst;
	public int mtSecond;
	public int mtThird;
	public int mtFourth;

	void Start () {
		int taskIndex = PlayerPrefs.GetInt("taskIndex");
		if (PlayerPrefs.GetInt("IsRandomTask") == 1) {
			taskIndex = Random.Range(0, 4);
		}
		// The task with this index asks for one target, the others for none.
		task1 = taskIndex == 0 ? 1 : 0;
		task2 = taskIndex == 1 ? 1 : 0;
		task3 = taskIndex == 2 ? 1 : 0;
		task4 = taskIndex == 3 ? 1 : 0;
	}
}
