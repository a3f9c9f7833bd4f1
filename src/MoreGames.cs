/*
 * Handles the more-games panel. Each button starts one coroutine with an action code; it plays a
 * click, then either replaces the panel with the main menu or opens a store page in the external
 * browser after a brief wait. Escape takes the same path as the main-menu button.
 */
using UnityEngine;
using System.Collections;

public class MoreGames : MonoBehaviour {

	private SoundManager _soundManger;
	
	// Use this for initialization
	void Start () {
		// Cached once here; Play_ClickBtn retries the lookup if no SoundManager existed yet.
		if(_soundManger==null && FindObjectOfType<SoundManager>())
		{
			_soundManger= FindObjectOfType<SoundManager>();
		}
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
	

	public void Btn_MainMenu()
	{
		StartCoroutine(BehaveAccordingToNature(2));
	}	
	
	public void HotGame_1()
	{
		StartCoroutine(BehaveAccordingToNature(3));
	}	
	
	public void HotGame_2()
	{
		StartCoroutine(BehaveAccordingToNature(4));
	}	
	
	public void HotGame_3()
	{
		StartCoroutine(BehaveAccordingToNature(5));
	}	
	
	public void Btn_SeeMore()
	{
		StartCoroutine(BehaveAccordingToNature(6));
	}	
		
	/// <summary>
	/// action 2 returns to the main menu, 3 to 5 open single store pages, and 6 opens the developer
	/// listing. Every value plays the click first.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action) 
	{
		Play_ClickBtn();
		
		
		if(action==2)
		{
			// The new menu is parented under UIRoot and reset to unit scale at the local origin
			// before this panel is destroyed.
			GameObject mainMenu=Instantiate(Resources.Load("UI/MainMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			mainMenu.transform.parent=GameObject.FindGameObjectWithTag("UIRoot").transform;
			mainMenu.transform.localScale=new Vector3(1,1,1);
			mainMenu.transform.localPosition=new Vector3(0,0,0);
			
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			yield return new WaitForSeconds(0.2f);
		}
	
	
		if(action==3)
		{
			// Each store branch waits 0.1 seconds before OpenURL, so the click is played before
			// control passes to the browser.
			yield return new WaitForSeconds(0.1f);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranerostudios.real.snooker.billiard.pool.pro");
		}			
		
		if(action==4)
		{
			yield return new WaitForSeconds(0.1f);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.crazy.bubble.shooting");
		}
		
		if(action==5)
		{
			yield return new WaitForSeconds(0.1f);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranerostudios.gangster.crime.moto.racing");
		}
		if(action==6)
		{
			yield return new WaitForSeconds(0.1f);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Dranero+Studio");
		}		
	}
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape maps to action 2, the same as Btn_MainMenu.
			StartCoroutine(BehaveAccordingToNature(2));
		}
	}
}
