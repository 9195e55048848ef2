/*
 * Points this object's transform at the nearest target in allObjs. On the first Update the scene
 * is scanned once: Jungle_Theme looks for four named characters and Village_Theme for four tagged
 * props, each sorted into one of four group lists that alignObjs appends to allObjs in group
 * order; City_Theme adds nothing. Every frame nearObj rebuilds dist in step with allObjs, the
 * transform looks at the closest entry, and removeObjects drops the targets of each task that
 * TaskHandler reports as matching its goal.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ArrowScript : MonoBehaviour {

	// Use this for initialization

	public List<GameObject> allObjs = new List<GameObject>();

	public GameObject[] objs;
	private GameObject [] objs1;
	private GameObject [] objs2;
	private GameObject [] objs3;
	private GameObject [] objs4;

	private List<GameObject> firstObj = new List<GameObject>();
	private List<GameObject> fourthObj = new List<GameObject>();
	private List<GameObject> thirdObj = new List<GameObject>();
	private List<GameObject> secondObj = new List<GameObject>();

	/// <summary>
	/// Set once the scan has run, so the tag search and alignObjs, which appends, happen only once
	/// per scene.
	/// </summary>
	private bool stopSearching;

	void Start () {
	
		stopSearching = false;
	}

	/// <summary>
	/// Distances from this transform to allObjs, index for index, rebuilt each frame by nearObj.
	/// </summary>
	public float[] dist;

	GameObject cow,deer,zebra,hippo;
	
	// Update is called once per frame
	void Update () {

		if (!stopSearching) 
		{
			if(Application.loadedLevelName == "Jungle_Theme")
			{
				// FindGameObjectsWithTag returns only active objects, so a character that is
				// inactive on the first frame is never targeted.
				objs = GameObject.FindGameObjectsWithTag ("Character"); 

				for (int i = 0; i < objs.Length; i++) 
				{


					if (objs [i].name == "9_Cow") 
					{
				

				
							firstObj.Add (objs [i]);

					}




				if (objs [i].name == "HIPPOPOTAMUS") 
				{
						
							fourthObj.Add (objs [i]);
				}



				if (objs [i].name == "6_Stag") 
				{
					


							secondObj.Add (objs [i]);

				}

				



				if (objs [i].name == "13_ZEBRA") 
				{
						

							thirdObj.Add (objs [i]);

				}

					if(i == objs.Length - 1)
						stopSearching = true;

				}

				alignObjs();
			}



		if(Application.loadedLevelName == "Village_Theme")
				{
			objs1 = GameObject.FindGameObjectsWithTag ("FruitShop"); 
			objs2 = GameObject.FindGameObjectsWithTag ("Cart"); 
			objs3 = GameObject.FindGameObjectsWithTag ("BananaTree"); 
			objs4 = GameObject.FindGameObjectsWithTag ("Sunflower"); 

			for(int i=0;i<objs1.Length;i++)
			{
				if (objs1 [i].name == "FruitShop") 
				{
					
					
						
						firstObj.Add (objs1 [i]);
						
				}
			}

			for(int i=0;i<objs2.Length;i++)
			{
				if (objs2 [i].name == "Cart") 
				{


					
					secondObj.Add (objs2 [i]);
					
				}
			}

			for(int i=0;i<objs3.Length;i++)
			{
				if (objs3 [i].name == "BananaTree") 
				{

					
					thirdObj.Add (objs3 [i]);
					

				}
			}


			for(int i=0;i<objs4.Length;i++)
			{
				if (objs4 [i].name == "Sunflower") 
				{

					fourthObj.Add (objs4 [i]);
				}
			}

				
				alignObjs();

		}


		 if (Application.loadedLevelName == "City_Theme") 
		 {



		 }


		// Reached in every scene, including City_Theme and a Jungle scene with no Character
		// objects, so the scan never repeats.
		stopSearching= true;
		}


		nearObj ();


		// Every index whose distance equals the minimum is looked at in turn, so with ties the
		// last one wins for that frame. With allObjs empty the loop runs zero times and dist.Min()
		// is never called on an empty array.
		for (int i = 0; i < dist.Length; i++) 
		{

			if(dist[i]==dist.Min())
			{


					try{
					if(allObjs [i] != null)
					transform.LookAt(allObjs [i].transform.position);}
					catch(System.ArgumentOutOfRangeException e)
					{

					}
					

			}


		}


		// These checks run every frame while the condition holds; after the first removal later
		// calls find nothing to remove.
		if (TaskHandler.Instance.task1 == TaskHandler.Instance.mtFirst) {
		



				if(Application.loadedLevelName == "Jungle_Theme")
				{
				removeObjects("9_Cow");
				}
				else if(Application.loadedLevelName == "Village_Theme")
				{
				removeObjects("FruitShop");
				}
				else if(Application.loadedLevelName == "City_Theme")
				{
				removeObjects("9_Cow");
				}





		}



		if (TaskHandler.Instance.task2 == TaskHandler.Instance.mtSecond) {
			



				if(Application.loadedLevelName == "Jungle_Theme")
				{
				removeObjects("6_Stag");
		

				}
				else if(Application.loadedLevelName == "Village_Theme")
				{
				removeObjects("Cart");
				}
				else if(Application.loadedLevelName == "City_Theme")
				{
				removeObjects("9_Cow");
				}



		}



		if (TaskHandler.Instance.task3 == TaskHandler.Instance.mtThird) 
		{
			




				if(Application.loadedLevelName == "Jungle_Theme")
				{
				removeObjects("13_ZEBRA");

				}
				else if(Application.loadedLevelName == "Village_Theme")
				{
				removeObjects("BananaTree");
				}
				else if(Application.loadedLevelName == "City_Theme")
				{
				removeObjects("9_Cow");
				}



		}


		if (TaskHandler.Instance.task4 == TaskHandler.Instance.mtFourth) {
			




				if(Application.loadedLevelName == "Jungle_Theme")
				{
					
					removeObjects("HIPPOPOTAMUS");
				}
				else if(Application.loadedLevelName == "Village_Theme")
				{
				removeObjects("Sunflower");
				}
				else if(Application.loadedLevelName == "City_Theme")
				{
				removeObjects("9_Cow");
				}
			
		}

	}





	/// <summary>
	/// Appends rather than replaces: the order becomes group one, two, three, four, behind any
	/// targets already in allObjs.
	/// </summary>
	void alignObjs()
	{

		for (int i = 0; i < firstObj.Count; i++) 
		{
			
			allObjs.Add(firstObj[i]);


		}
		


		for (int i = 0; i < secondObj.Count; i++) 
		{
			
			allObjs.Add(secondObj[i]);

			
		}

		for (int i = 0; i < thirdObj.Count; i++) 
		{
			
			allObjs.Add(thirdObj[i]);
			
			
		}


		for (int i = 0; i < fourthObj.Count; i++) 
		{
			
			allObjs.Add(fourthObj[i]);
			
			
		}


	}




	/// <summary>
	/// Removes every entry with this exact name. Stepping i back after RemoveAt keeps the index on
	/// the element that slid into the freed slot, so for [Cow, Cow, Stag] both Cows are removed
	/// instead of the second being skipped.
	/// </summary>
	void removeObjects(string objName)
	{


		for (int i = 0; i<allObjs.Count ; i++) 
		{
				if(allObjs[i].name ==objName)
				{
					allObjs.RemoveAt(i);
					i--;
				
				}


		}




	}



	/// <summary>
	/// Destroyed targets compare equal to null under Unity's equality, so they are removed and dist
	/// is shrunk to match, keeping dist[i] and allObjs[i] on the same object for Update.
	/// </summary>
	void nearObj()
	{
		
		
		
		dist = new float[allObjs.Count];
		
			for (int i = 0; i< allObjs.Count; i++) 
		{
			
			if(allObjs [i]!=null)
			{dist[i] =  Vector3.Distance(transform.position,allObjs[i].transform.position  );}
			else
			{
				allObjs.RemoveAt(i);
				System.Array.Resize(ref dist, allObjs.Count);
				// Stepping back rechecks index i, which now holds the next target.
				i--;
			}
			
		}




	}
}
