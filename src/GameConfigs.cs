/*
 * Persistent singleton that starts the app and decides when ads appear. Awake publishes Instance
 * and keeps the object across scene loads for the scenes that call ShowAd; Start requests an AdMob
 * interstitial after 0.1 s and loads Menu after 0.4 s. ShowAd shows nothing once NoAdsDone is 1
 * and skips the first call ever made, while isFirstTimeLaunched is still 1.
 */
using UnityEngine;
using Prime31;

public class GameConfigs : MonoBehaviour {

	

	public static GameConfigs Instance=null;
	
	void Awake()
	{	Instance = this;
		DontDestroyOnLoad(gameObject);
		
		
		
	}

	// Use this for initialization
	void Start () {
		
		
		Invoke("RequestAdmob" , 0.1f);
		Invoke("LoadMenu",0.4f);
		if(!PlayerPrefs.HasKey("isFirstTimeLaunched"))
			PlayerPrefs.SetInt("isFirstTimeLaunched", 1);
	}

	public static bool LoadedNextScene;

	#region basic



	public void ShowMoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Game+Studio");
	}



	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}




	void RequestAdmob()
	{


		if(PlayerPrefs.GetInt("NoAdsDone") != 1)
		{
			
			        AdMobAndroid.requestInterstital ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		}
		
	}




	#endregion

	private bool needMenuAd;
	public void ShowAd()
	{
		if(PlayerPrefs.GetInt("NoAdsDone") != 1)
		{


			// Set to 2 after every call, so only the first call on a fresh install is skipped.
			if (PlayerPrefs.GetInt("isFirstTimeLaunched") != 1) {
				if(AdMobAndroid.isInterstitalReady())
				{

					
					AdMobAndroid.displayInterstital();
					Invoke("RequestAdmob",240);
				}
				else
				{

					// Used when no interstitial is ready yet.
					UnityEngine.Advertisements.Advertisement.Show();
				}

			}
		}
		PlayerPrefs.SetInt("isFirstTimeLaunched",2);
	}






}
