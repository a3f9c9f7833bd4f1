/*
 * Plays one-shot sound effects through a single AudioSource, each only when the Sound preference
 * is 1. A static flag keeps the first instance alive across scene loads and destroys later copies,
 * and ball-hit sounds are throttled by a timer that Update advances.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource _refSoundManger;
	
	public AudioClip btnPressed;
	
	public AudioClip ballHit;

	public AudioClip ballPocket;

	public AudioClip foulSound;

	public AudioClip goodShort;

	public AudioClip gameOver;

	public AudioClip gameCompleted;

	public AudioClip cueHit;

	public AudioClip borderSound;

		
	/// <summary>
	/// Set by the first instance to wake; later instances see true and destroy themselves.
	/// </summary>
	private static bool objSound=false;
	
	
	
	void Awake()
	{
		if(!objSound)
		{
			DontDestroyOnLoad(gameObject);
			objSound=true;
		}
		else
		{
			Destroy(gameObject);
		}
		
		if(gameObject.tag=="Untagged")
		{
			gameObject.tag="SoundManager";
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Seconds since the last ball-hit sound; Update stops adding once it reaches 1, and starting
	/// at 1 lets the first hit play at once.
	/// </summary>
	private float ballhitAudioCounter=1.0f;

	// Update is called once per frame
	void Update () 
	{
		if(ballhitAudioCounter<1.0f)
		{
			ballhitAudioCounter=ballhitAudioCounter+Time.deltaTime;
		}
	}

	public void Btn_Click()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(btnPressed);
		}
	}
	
	public void BallHitClip()
	{ 
		// At most one hit sound per second: after a hit the counter is 0, and at 60 frames per
		// second about 60 Updates pass before it reaches 1 again.
		if(ballhitAudioCounter< 1.0 )
		{return;}
		
		ballhitAudioCounter= 0.0f;

		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(ballHit);
		}
	}	

	public void BallPocketClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(ballPocket);
		}
	}	

	public void FoulSoundClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(foulSound);
		}
	}

	public void GoodShortClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(goodShort);
		}
	}

	public void GameOverClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(gameOver);
		}
	}

	public void GameCompletedClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(gameCompleted);
		}
	}

	public void CueHitClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(cueHit);
		}
	}

	public void BorderSoundClip()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			_refSoundManger.PlayOneShot(borderSound);
		}
	}
}
