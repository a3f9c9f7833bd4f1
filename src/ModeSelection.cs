/*
 * Drives the game-mode menu. Both buttons and the Escape key go through one coroutine that plays a
 * click and may show an interstitial ad. It then either loads the gameplay scene behind a loading
 * screen or swaps this menu for the main menu. The sound, ad and analytics components are found at
 * Start, and the sound and analytics lookups are retried later if still missing.
 */
using UnityEngine;
using System.Collections;

public class ModeSelection : MonoBehaviour {

	private SoundManager _soundManger;

	public GoogleAnalyticsV4 ref_GoogleAnalyticsV4;

	public GoogleMobileAdsImplement _refGoogleMobileAdsImplement;

	[HideInInspector]
	public static bool is_Oneplayer=true;
	
	// Use this for initialization
	void Start () {
		_refGoogleMobileAdsImplement=FindObjectOfType<GoogleMobileAdsImplement>();
		
		// The implicit bool test on the found object skips the assignment when no SoundManager
		// exists in the scene yet.
		if(_soundManger==null && FindObjectOfType<SoundManager>())
		{
			_soundManger= FindObjectOfType<SoundManager>();
		}

		// Requires an object tagged GoogleAnalytics; if none exists, FindGameObjectWithTag returns
		// null and the GetComponent call throws.
		ref_GoogleAnalyticsV4=GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
	}
	
	private void Play_ClickBtn()
	{
		if(_soundManger==null && FindObjectOfType<SoundManager>())
		{
			_soundManger= FindObjectOfType<SoundManager>();
		}
		
		if(_soundManger!=null)
		{
			_soundManger.Btn_Click();
		}
	}

	
	public void Btn_PracticeMode()
	{
		// The coroutine runs synchronously up to its first wait, so the click, ad and loading
		// screen happen before the analytics logging below.
		StartCoroutine(BehaveAccordingToNature(2));
		
		if(ref_GoogleAnalyticsV4==null)
		{
			ref_GoogleAnalyticsV4=GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
		}

		if(ref_GoogleAnalyticsV4!=null)
		{
			ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_PracticeMode");
			
			ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder()
			                               .SetEventCategory("RealSnookerBilliardPoolPro_V2_PracticeMode")
			                               .SetEventAction("RealSnookerBilliardPoolPro_V2_PracticeMode"));
		}
	}
	
	public void Btn_2Player()
	{
		StartCoroutine(BehaveAccordingToNature(1));
		
		if(ref_GoogleAnalyticsV4==null)
		{
			ref_GoogleAnalyticsV4=GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
		}
		
		if(ref_GoogleAnalyticsV4!=null)
		{
			ref_GoogleAnalyticsV4.LogScreen("RealSnookerBilliardPoolPro_V2_2Player");
			
			ref_GoogleAnalyticsV4.LogEvent(new EventHitBuilder()
			                               .SetEventCategory("RealSnookerBilliardPoolPro_V2_2Player")
			                               .SetEventAction("RealSnookerBilliardPoolPro_V2_2Player"));
		}
	}
	
	
	/// <summary>
	/// action 1 is two-player, 2 is practice, 5 returns to the main menu. Any
	/// other value only plays the click and may show an interstitial.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action) 
	{
		Play_ClickBtn();
		
		// Shown for every action, including the Escape path back to the main menu.
		if(_refGoogleMobileAdsImplement!=null)
		{
			_refGoogleMobileAdsImplement.ShowInterstitial();
		}
		
		//Play with Friend
		if( (action==1) )
		{		

			GameObject loadingScreen=Instantiate(Resources.Load("UI/LoadingScreen"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			// Parenting under UIRoot keeps the world transform, so scale and local position are
			// reset next to sit the screen at the root's origin at unit scale.
			loadingScreen.transform.parent=GameObject.FindGameObjectWithTag("UIRoot").transform;
			loadingScreen.transform.localScale=new Vector3(1,1,1);
			loadingScreen.transform.localPosition=new Vector3(0,0,0);

			is_Oneplayer=false;
			
			// The short wait lets the loading screen render before LoadLevel replaces the scene.
			yield return new WaitForSeconds(0.2f);
			Application.LoadLevel("GamePlay_BackUp");
		}
		
		//Single Player

		if( (action==2))
		{
			GameObject loadingScreen=Instantiate(Resources.Load("UI/LoadingScreen"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			loadingScreen.transform.parent=GameObject.FindGameObjectWithTag("UIRoot").transform;
			loadingScreen.transform.localScale=new Vector3(1,1,1);
			loadingScreen.transform.localPosition=new Vector3(0,0,0);

			is_Oneplayer=true;
			
			yield return new WaitForSeconds(0.2f);
			Application.LoadLevel("GamePlay_BackUp");
		}

		if( action==5 )
		{
			GameObject mainMenu=Instantiate(Resources.Load("UI/MainMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			mainMenu.transform.parent=GameObject.FindGameObjectWithTag("UIRoot").transform;
			mainMenu.transform.localScale=new Vector3(1,1,1);
			mainMenu.transform.localPosition=new Vector3(0,0,0);
			
			// Destroy takes effect at the end of the frame, after the main menu has already been
			// added.
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine(BehaveAccordingToNature(5));
		}
	}
}
