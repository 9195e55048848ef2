using UnityEngine;

/// <summary>
/// Start is empty, so this component does nothing on its own.
/// </summary>
public class OBMENOInAppManager : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
}
