/*
 * Exposes one instance of this component, found in the scene on demand, through Instance.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour {

	public string[] allSkus;

	public string key;

	private static OBMENOInApps _instance;
	
	public static OBMENOInApps Instance {
		get{
			// The scene is searched only while nothing is cached; if no instance exists Instance
			// returns null and searches again on the next access.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(OBMENOInApps)) as OBMENOInApps;
			}
			return _instance;
		}
	}
}
