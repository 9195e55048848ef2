/*
 * Two seconds after starting in Jungle_Theme, the hippo destroys itself unless tasks 1 to 3 are 0
 * and task 4 is 1.
 */
using UnityEngine;

public class hippoScript : MonoBehaviour {
		
		void Start () {
			Invoke("destroyHippo", 2f);
		}

		void destroyHippo () {
		if(Application.loadedLevelName=="Jungle_Theme")
		{		
			if(!(TaskHandler.Instance.task1==0 && TaskHandler.Instance.task2==0 && TaskHandler.Instance.task3==0 && TaskHandler.Instance.task4==1))
			{
				Destroy(gameObject);
			}
		}
		}

		// Update is called once per frame
		void Update () {
		
		}
}
