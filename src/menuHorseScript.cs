/*
 * Animates a menu horse. A static horse loops random idle clips straight away. Otherwise the horse
 * starts from a fixed spot, runs to targetPos[0] at speed 5, then to targetPos[1] at speed 20, and
 * then stops and enters the same loop.
 */
using UnityEngine;

public class menuHorseScript : MonoBehaviour
{
		public GameObject[] targetPos;
		public GameObject horse, cowBoy;
		public bool staticHorse;
		int i;
		string[] animNames = {"Horse2ForwardHit", "Horse2Idle1", "Horse2Idle2", "Horse2Eating"};
		bool stopMoving;
		int speed =5;

	void Start ()
	{
		if(staticHorse)
		{
			callAnim();
		}
		else
		{
			transform.position = new Vector3(84.86481f, -0.0858022f, 27.7362f);
		}
	}

	void Update ()
	{
		if(staticHorse)
		{
			return;
		}
		if(!stopMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, targetPos[i].transform.position, Time.deltaTime * speed);
			transform.LookAt(targetPos[i].transform.position);

			if(!horse.GetComponent<Animation>().isPlaying)
			{
				horse.GetComponent<Animation>().Play("runNew");
			}

		}
		// Arrival means within 0.5 units. Only targets 0 and 1 are used, and stopMoving keeps
		// callAnim from being started twice.
		if(Vector3.Distance(transform.position, targetPos[i].transform.position)<0.5f)
		{
			if(i==0)
			{
				speed =20;
				i=1;
			}
			else if(!stopMoving)
			{
				stopMoving = true;
				callAnim();
			}
		}
	}

	void callAnim ()
	{
		// Schedules itself first, so a clip is picked every 3 seconds for as long as the object
		// lives.
		Invoke("callAnim",3f);
		horse.GetComponent<Animation>().Play(animNames[Random.Range(0,animNames.Length)]);
		cowBoy.GetComponent<Animation>().Stop();
	}
}
