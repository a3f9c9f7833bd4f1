/*
 * Handles the pause-menu buttons for resume, replay and home. Each one plays the click sound,
 * clears the shared GamePlay_UIController.isPaused flag and runs a coroutine. After 0.3 s the
 * coroutine restores Time.timeScale to 1 and either removes the pause menu or loads a scene.
 * Replay and home first show an interstitial ad when an ad component exists. They then log a
 * screen and an event to the tagged analytics object, looking it up again if Start did not find
 * it.
 */
using UnityEngine;
using System.Collections;

public class CommanScripts : MonoBehaviour {

	SoundManager _soundManger;
    public GoogleAnalyticsV4 ref_GoogleAnalyticsV4;
    public GoogleMobileAdsImplement _refGoogleMobileAdsImplement;
	// Use this for initialization
	void Start () {
        _refGoogleMobileAdsImplement = FindObjectOfType<GoogleMobileAdsImplement>();
        // Expects an object tagged GoogleAnalytics in the scene, since GetComponent is called on
        // the lookup's result directly.
        ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ResumeButtonPressed()
	{
        StartCoroutine(BehaveAccordingToNature(1));
	}



	public void ReplayButtonPressed()
	{
        if (_refGoogleMobileAdsImplement != null)
        {
            _refGoogleMobileAdsImplement.ShowInterstitial();
        }
        StartCoroutine(BehaveAccordingToNature(2));
        if (ref_GoogleAnalyticsV4 == null)
        {
            ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        }
        if (ref_GoogleAnalyticsV4 != null)
        {
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_GamePlay");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_GamePlay").SetEventAction("RealSnookerBilliardPoolPro_V2_GamePlay"));
        }
	}



	public void HomeButtonPressed()
	{
        if (_refGoogleMobileAdsImplement != null)
        {
            _refGoogleMobileAdsImplement.ShowInterstitial();
        }
        StartCoroutine(BehaveAccordingToNature(3));
        if (ref_GoogleAnalyticsV4 == null)
        {
            ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        }
        if (ref_GoogleAnalyticsV4 != null)
        {
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_MainMenu");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_MainMenu").SetEventAction("RealSnookerBilliardPoolPro_V2_MainMenu"));
        }
	}



	/// <summary>
	/// 1 resumes, 2 reloads the current scene and 3 loads New_mainMenu. Any other value only plays
	/// the click and clears isPaused. Time.timeScale persists across scene loads, so it is reset to
	/// 1 before each load.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action)
	{
		Play_ClickBtn ();
        GamePlay_UIController.isPaused = false;
		if(action == 1)
		{
			yield return new WaitForSeconds (0.3f);
			Time.timeScale = 1f;
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
		}
		if(action == 2)
		{
			LoadLoadingScreen ();
			yield return new WaitForSeconds (0.3f);
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevel);
		}
		if(action == 3)
		{
			LoadLoadingScreen ();
			yield return new WaitForSeconds (0.3f);
			Time.timeScale = 1f;
			Application.LoadLevel("New_mainMenu");
		}
	}
	
	void LoadLoadingScreen()
	{
		// Reparenting keeps the world transform, so local scale and position are reset afterwards
		// to place the loading screen at the UIRoot's origin at unit scale.
		GameObject loadingScreen = Instantiate(Resources.Load("UI/LoadingScreen"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
		loadingScreen.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
		loadingScreen.transform.localScale = new Vector3(1f,1f,1f);
		loadingScreen.transform.localPosition = new Vector3(0f,0f,0f);
	}
	
		void Play_ClickBtn()
	{
		// The SoundManager is searched for only while the cached field is null. With none in the
		// scene, the click is skipped.
		if(_soundManger == null)
			if(FindObjectOfType<SoundManager>())
				_soundManger = FindObjectOfType<SoundManager>();
		if(_soundManger != null)
			_soundManger.Btn_Click();
	}


}
