/*
 * Drives the exit-confirmation panel. Each button, or the Escape key, starts one coroutine that
 * plays the click sound. Then, by action number, it quits the application, swaps this panel for a
 * fresh main menu, or opens one of three store pages.
 */
using UnityEngine;
using System.Collections;

public class ExitMenuUI : MonoBehaviour {

	SoundManager _soundManger;
	void Start () {
		if(_soundManger == null)
			if(FindObjectOfType<SoundManager>())
				_soundManger = FindObjectOfType<SoundManager>();
	}
	void Play_ClickBtn()
	{
		if(_soundManger == null)
			if(FindObjectOfType<SoundManager>())
				_soundManger = FindObjectOfType<SoundManager>();
		if(_soundManger != null)
			_soundManger.Btn_Click();
	}

	/// <summary>
	/// 1 quits after 0.1 s. 2 returns to the main menu with no wait. 3 to 5 each open a store page
	/// after 0.1 s. Other values only play the click.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action)
	{
		Play_ClickBtn ();
		if(action == 1)
		{
				yield return new WaitForSeconds (0.1f);
				Application.Quit();
		}
		if(action == 2)
		{
			GameObject mainMenu = Instantiate(Resources.Load("UI/MainMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0))as GameObject;
			mainMenu.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			mainMenu.transform.localScale = new Vector3(1f,1f,1f);
			mainMenu.transform.localPosition = new Vector3(0f,0f,0f);
			// Destroy takes effect at the end of the frame, so the unload below still runs in this
			// call.
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			yield return new WaitForSeconds (0.2f);
		}
		if(action == 3)
		{
			yield return new WaitForSeconds (0.1f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrivo.real.snooker.billiard.pool.pro");
		}
		if(action == 4)
		{
			yield return new WaitForSeconds (0.1f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.crazy.bubble.shooting");
		}
		if(action == 5)
		{
			yield return new WaitForSeconds (0.1f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.Underwater.fantasy.ride");
		}
	}

	 
	 void Update () {
		
		// Escape acts like the No button and rebuilds the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine(BehaveAccordingToNature(2));
		}
       
	}
	public void Btn_Yes()
	{
		StartCoroutine(BehaveAccordingToNature(1));
	}
	public void Btn_No()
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
}
