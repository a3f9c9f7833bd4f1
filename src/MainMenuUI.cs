/*
 * Runs the main menu. Start makes sure the Music and Sound preferences exist, applies the music
 * setting to the main camera's AudioSource, starts the analytics session once per run and logs the
 * menu screen. Each button plays the click sound and, after 0.2 s, either replaces this menu with
 * another panel loaded from Resources under the UIRoot, opens the rating page, or asks a Share
 * component to share. Play, Exit and the Escape key first show an interstitial ad when an ad
 * component is present.
 */
using UnityEngine;
using System.Collections;

public class MainMenuUI : MonoBehaviour {
	
	/// <summary>
	/// Static so it outlives scene reloads, which limits StartSession to one call however often the
	/// menu opens again.
	/// </summary>
	public static bool isgoogleAnalytics = false;
	SoundManager _soundManger;
    public GoogleAnalyticsV4 ref_GoogleAnalyticsV4;
    public GoogleMobileAdsImplement _refGoogleMobileAdsImplement;
	// Use this for initialization
	void Start () {

		if(_soundManger == null)
			if(FindObjectOfType<SoundManager>())
				_soundManger = FindObjectOfType<SoundManager>();

		// Missing keys default to 1. Volume takes the stored int directly, so 1 plays music at
		// full volume and 0 mutes it.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",1);
		}
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound",1);
		}
		// Needs a main camera that carries an AudioSource.
		Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("Music");

        if (ref_GoogleAnalyticsV4 == null)
        {
            ref_GoogleAnalyticsV4 = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        }
        if (!isgoogleAnalytics)
        {
            ref_GoogleAnalyticsV4.StartSession();
            isgoogleAnalytics = true;
        }
		if(ref_GoogleAnalyticsV4 != null)
		{
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_MainMenu");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_MainMenu").SetEventAction("RealSnookerBilliardPoolPro_V2_MainMenu"));
		}

        _refGoogleMobileAdsImplement = FindObjectOfType<GoogleMobileAdsImplement>();
	}
	
	void Play_ClickBtn()
	{
		
		if(_soundManger == null)
			if(FindObjectOfType<SoundManager>())
				_soundManger = FindObjectOfType<SoundManager>();
		if(_soundManger != null)
			_soundManger.Btn_Click();
	}



	public void Btn_Play()
	{
        if (_refGoogleMobileAdsImplement != null)
        {
            _refGoogleMobileAdsImplement.ShowInterstitial();
        }
        StartCoroutine(BehaveAccordingToNature(1));
	}

	public void Btn_Settings()
	{
		StartCoroutine(BehaveAccordingToNature(2));
	}



	public void Btn_Exit()
	{
        if (_refGoogleMobileAdsImplement != null)
        {
            _refGoogleMobileAdsImplement.ShowInterstitial();
        }
        StartCoroutine(BehaveAccordingToNature(3));
		// The coroutine has already paused at its first wait, so this log is sent before the exit
		// menu appears.
		if(ref_GoogleAnalyticsV4 != null)
		{
            ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_ExitMenu");
            ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_ExitMenu").SetEventAction("RealSnookerBilliardPoolPro_V2_ExitMenu"));
		}
	}

	public void Btn_RateUs()
	{
		StartCoroutine(BehaveAccordingToNature(4));
	}

	public void Btn_MoreGames()
	{
		StartCoroutine(BehaveAccordingToNature(5));
	}

	public void Btn_Share()
	{
		StartCoroutine(BehaveAccordingToNature(6));
	}

	/// <summary>
	/// 1 opens mode selection, 2 settings, 3 the exit menu and 5 the more-games panel, each one
	/// destroying this menu and unloading unused assets. 4 opens the rating page. 6 calls
	/// CallToShareMethod on a Share object if one exists. Other values only play the click.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action)
	{
		Play_ClickBtn ();
		if(action == 1)
		{
			yield return new WaitForSeconds (0.2f);
			GameObject modeSelection = Instantiate(Resources.Load("UI/ModeSelection"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
			modeSelection.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			modeSelection.transform.localScale = new Vector3(1f,1f,1f);
			modeSelection.transform.localPosition = new Vector3(0f,0f,0f);
			// The new panel is created and parented before this menu is destroyed. Destroy takes
			// effect at the end of the frame, so UnloadUnusedAssets below still runs.
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(action == 2)
		{
			yield return new WaitForSeconds (0.2f);
			GameObject settingsmenu = Instantiate(Resources.Load("UI/SettingMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
			settingsmenu.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			settingsmenu.transform.localScale = new Vector3(1f,1f,1f);
			settingsmenu.transform.localPosition = new Vector3(0f,0f,0f);
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(action == 3)
		{
			yield return new WaitForSeconds (0.2f);
			GameObject exitMenu = Instantiate(Resources.Load("UI/ExitMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
			exitMenu.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			exitMenu.transform.localScale = new Vector3(1f,1f,1f);
			exitMenu.transform.localPosition = new Vector3(0f,0f,0f);
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(action == 4)
		{
			yield return new WaitForSeconds (0.2f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrivo.real.snooker.billiard.pool.pro.v2");
		}
		if(action == 5)
		{

			yield return new WaitForSeconds (0.2f);
			GameObject moreGames = Instantiate(Resources.Load("UI/MoreGames"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
			moreGames.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			moreGames.transform.localScale = new Vector3(1f,1f,1f);
			moreGames.transform.localPosition = new Vector3(0f,0f,0f);
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(action == 6)
		{
			yield return new WaitForSeconds (0.2f);
			if(FindObjectOfType<Share>())
				FindObjectOfType<Share>().SendMessage("CallToShareMethod",SendMessageOptions.DontRequireReceiver);
		}
	}
 
	void Update () {
		
		// Escape follows the same path as Btn_Exit: the ad, the exit-screen log, then the exit
		// menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            if (_refGoogleMobileAdsImplement != null)
            {
                _refGoogleMobileAdsImplement.ShowInterstitial();
            }
			if(ref_GoogleAnalyticsV4 != null)
			{
                ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_ExitMenu");
                ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder().SetEventCategory("RealSnookerBilliardPoolPro_V2_ExitMenu").SetEventAction("RealSnookerBilliardPoolPro_V2_ExitMenu"));
			}
			StartCoroutine(BehaveAccordingToNature(3));
		}
       
	}
}
