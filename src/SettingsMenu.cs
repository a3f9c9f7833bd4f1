/*
 * Runs the settings panel. At Start it defaults the Sound and Music preferences to 1 and shows the
 * matching icons. Its buttons run a coroutine that either flips one preference along with its icon
 * or returns to the main menu. Music drives the main camera's audio volume directly, while Sound
 * is checked by SoundManager before it plays each clip.
 */
using UnityEngine;
using System.Collections;

public class SettingsMenu : MonoBehaviour {

	public static bool isgoogleAnalytics=false;
	
	private SoundManager _soundManger;
	
	public UISprite _sound;
	
	public UISprite _music;
	
	//SettingsMenu
	// Use this for initialization
	void Start () {
		if(_soundManger==null && FindObjectOfType<SoundManager>())
		{
			_soundManger= FindObjectOfType<SoundManager>();
		}
		
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound",1);
		}
		
		// Only 1 and 0 pick an icon; any other stored value leaves the sprite as set in the scene.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_sound.spriteName="sound";
		}
		else if(PlayerPrefs.GetInt("Sound")==0)
		{
			_sound.spriteName="sound1";
		}
		
		
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",1);
		}
		
		if(PlayerPrefs.GetInt("Music")==1)
		{
			_music.spriteName="music";
		}
		else if(PlayerPrefs.GetInt("Music")==0)
		{
			_music.spriteName="music1";
		}
		
		// The int becomes the volume, so 1 plays the camera's audio at full level and 0 mutes it.
		Camera.main.audio.volume=PlayerPrefs.GetInt("Music");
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
	
	public void BtnPressed_Sound()
	{
		StartCoroutine(BehaveAccordingToNature(1));
	}
	
	public void BtnPressed_Music()
	{
		StartCoroutine(BehaveAccordingToNature(2));
	}
	
	public void Btn_Exit()
	{
		StartCoroutine(BehaveAccordingToNature(3));
	}
	
	IEnumerator BehaveAccordingToNature(int action) 
	{
		Play_ClickBtn();
		
		if(action==1)
		{
			// Flips 1 to 0 and 0 to 1, setting the icon to match the new value; any other stored
			// value is left unchanged.
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				_sound.spriteName="sound1";
				PlayerPrefs.SetInt("Sound",0);
			}
			else if(PlayerPrefs.GetInt("Sound")==0)
			{
				_sound.spriteName="sound";	
				PlayerPrefs.SetInt("Sound",1);
			}
			
			yield return new WaitForSeconds(0.2f);
		}
		
		if(action==2)
		{
			if(PlayerPrefs.GetInt("Music")==1)
			{
				_music.spriteName="music1";
				PlayerPrefs.SetInt("Music",0);
			}
			else if(PlayerPrefs.GetInt("Music")==0)
			{
				_music.spriteName="music";
				PlayerPrefs.SetInt("Music",1);
			}	
			
			Camera.main.audio.volume=PlayerPrefs.GetInt("Music");
			
			yield return new WaitForSeconds(0.2f);
		}
		
		if(action==3)
		{
			GameObject mainMenu=Instantiate(Resources.Load("UI/MainMenu"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			mainMenu.transform.parent=GameObject.FindGameObjectWithTag("UIRoot").transform;
			mainMenu.transform.localScale=new Vector3(1,1,1);
			mainMenu.transform.localPosition=new Vector3(0,0,0);
			
			Destroy(this.gameObject);
			Resources.UnloadUnusedAssets();
			yield return new WaitForSeconds(0.3f);
		}
	}
}
