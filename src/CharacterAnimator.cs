/*
 * Keeps the walk, idle and run flags mutually exclusive and can set a random IdleNumber on the
 * Animator.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour {

	public bool walk = false;
	public bool idle = false;
	public bool run = false;

	Animator _self;

	// Use this for initialization
	void Start () 
	{
		_self = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// The checks run in order, so when several flags are set walk wins over idle and run, then
		// idle over run.
		if(walk)
		{
			idle = false;
			run = false;
		}

		if(idle)
		{
			walk = false;
			run = false;
		}

		if(run)
		{
			walk = false;
			idle = false;
		}

	}

	void SetRandomIdleNumber()
	{
		// Integer Random.Range excludes its upper bound, giving 0 to 10.
		int ranIdle = Random.Range(0,11);
		GetComponent<Animator>().SetInteger("IdleNumber",ranIdle);
	}
}
