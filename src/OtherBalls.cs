/*
 * Handles a numbered object ball falling into the trigger named abyss. It plays sounds, updates
 * the score bar and, in two-player mode, decides groups, turns, fouls and the winner. The match
 * state lives in static fields shared by every ball, together with WhiteBall.is_firstplayer, so
 * each pocketing shapes how the next one is judged. The first pocket assigns groups, and later
 * pockets credit the owner of the ball's group. The 8-ball wins for the shooter only when that
 * shooter's counter is at least 7; otherwise the other player wins.
 */
using UnityEngine;

public class OtherBalls : MonoBehaviour 
{
	/// <summary>
	/// True when player 1 took solids, or player 2 took stripes, on the first pocket; later
	/// branches use it to tell which group belongs to whom.
	/// </summary>
	public static bool is_solid = false;
	public static bool first_time_ball_inpocket = false;
	public WhiteBall ball;
	/// <summary>
	/// counter1 and counter2 count the balls credited to player 1 and player 2; a value of 7 or
	/// more lets that player win on the 8-ball.
	/// </summary>
	public static int counter1 = 0;
	public static int counter2 = 0;
	public static int practicemodeCounter = 0;
	public SoundManager _refSoundManager;
	public GamePlay_UIController _refGamePlay_UIController;
	/// <summary>
	/// Within this file istriger is only ever set to true, so only a pocketing that finds it false
	/// flips the turn.
	/// </summary>
	public static bool istriger=false;
	void Awake ()
	{
		
	}
	void Start () 
	{
		// Both lookups need a tagged object in the scene; if none exists, calling GetComponent on
		// the null result throws.
		_refSoundManager=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		_refGamePlay_UIController=GameObject.FindGameObjectWithTag("GamePlayUI").GetComponent<GamePlay_UIController>();
	}
	
	void Update () 
	{
		
	}
	
	void OnCollisionEnter (Collision other) {
		// Only contact with another ball tagged solid or stripe plays the hit sound; objects with
		// any other tag stay silent.
		if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip") {
			PlayAudioClip(1); //BallHitClip
		}
	}

	void OnTriggerEnter (Collider other) 
	{
		// Only the pocket trigger named abyss starts the pocketing logic; other triggers are
		// ignored.
		if (other.name == "abyss")
		{
			if(_refGamePlay_UIController!=null)
			{
				_refGamePlay_UIController.DisableAllTypes();
			}
			// Flips whose turn it is before scoring, so when this runs, the branches below read
			// the already swapped WhiteBall.is_firstplayer.
			if(!istriger)
			{
				istriger=true;
				if (WhiteBall.is_firstplayer==true)
				{
					WhiteBall.is_firstplayer=false;
					Debug.Log("BALL"+WhiteBall.is_firstplayer);
				}
				else
				{
					WhiteBall.is_firstplayer=true;
					Debug.Log("BALL"+WhiteBall.is_firstplayer);
				}
			}
			PlayAudioClip(3);
			if(_refGamePlay_UIController!=null)
			{
				// The ball object's name must parse as an integer, for example "9"; any other name
				// makes int.Parse throw here.
				_refGamePlay_UIController.DispalyBarBallsController(int.Parse(gameObject.name));
			}
			if(ModeSelection.is_Oneplayer==false)
			{
				// On the first pocket of the match, the fallen ball's group goes to the current
				// player, whatever is_solid held before.
				if (first_time_ball_inpocket == false)
				{
					first_time_ball_inpocket = true;
					Debug.Log ("first_time_ball_inpocket"+first_time_ball_inpocket);
					if (WhiteBall.is_firstplayer == true)
					{
						Debug.Log("first_time is_firstplayer="+WhiteBall.is_firstplayer);
						// collider here is this ball's own collider, so the tag checked belongs to
						// the ball that fell, not to the pocket.
						if (collider.tag == "ball_solid")
						{
							WhiteBall.is_firstplayer=true;
							// The good-shot and foul sounds share one gate: a sound plays only
							// while both flags are false, and then both are set. At most one such
							// sound plays until something else clears them.
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							is_solid = true;
							counter1++;
							Debug.Log ("ball_solid" + collider.name);
							Debug.Log (" OnTriggerEnter is_solid" + is_solid);
						} 
						else if (collider.tag == "ball_strip") 
						{
							WhiteBall.is_firstplayer=true;
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound  = true;
								WhiteBall.isfoulsound  = true;
							}
							is_solid = false;
							counter1++;
							Debug.Log ("ball_strip" + collider.name);
							Debug.Log ("OnTriggerEnter is_solid" + is_solid);
						} 
						else if (collider.tag == "8ball")
						{
							// Sinking the 8-ball as the first pocket loses the match for the
							// shooter, so a shot by player 1 here gives player 2 the win.
							Debug.Log ("ball_solid" + collider.name);
							Debug.Log ("player 2 win the game");
							if(_refGamePlay_UIController!=null)
							{
								_refGamePlay_UIController.WiningPlayerStatus(2);
							}
							ball.GameOverShow(2);
						}
					}
					else 
					{
						WhiteBall.is_firstplayer=false;
						Debug.Log("first_time is_firstplayer="+WhiteBall.is_firstplayer);
						if (collider.tag == "ball_solid") 
						{
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								WhiteBall.is_firstplayer=false;
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound  = true;
								WhiteBall.isfoulsound  = true;
							}
							is_solid = false;
							counter2++;
							Debug.Log ("ball_solid" + collider.name);
							Debug.Log ("OnTriggerEnter is_solid" + is_solid);
						} else if (collider.tag == "ball_strip") {
							WhiteBall.is_firstplayer=false;
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							is_solid = true;
							counter2++;
							Debug.Log ("ball_strip" + collider.name);
							Debug.Log ("OnTriggerEnter is_solid" + is_solid);
						} else if (collider.tag == "8ball") {
							Debug.Log ("player 1 win the game");
							Debug.Log ("ball_solid" + collider.name);
							if(_refGamePlay_UIController!=null)
							{
								_refGamePlay_UIController.WiningPlayerStatus(1);
							}
							ball.GameOverShow(1);
						}
					}
				}
				else
				{
					Debug.Log("next time is_firstplayer="+WhiteBall.is_firstplayer);
					if (WhiteBall.is_firstplayer == true) 
					{
						Debug.Log ("OnTriggerEnter is_solid" + is_solid);
						// Player 1's turn with solids: a solid keeps the turn, while a stripe
						// credits player 2, hands over the turn and resets the cue ball as a foul.
						if (is_solid == true) 
						{
							if (collider.tag == "ball_solid")
							{
								WhiteBall.is_firstplayer=true;
								if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
								{
									PlayAudioClip(6);
									WhiteBall.isgoodshootsound=true;
									WhiteBall.isfoulsound=true;
								}
								counter1++; 
								WhiteBall.is_firstplayer=true;
								Debug.Log ("player 1 counter = " + counter1);
							}
							else if (collider.tag == "ball_strip") 
							{
								counter2++; 
								WhiteBall.is_firstplayer=false;
								Debug.Log ("player 2 counter = " + counter1);
								Debug.Log ("player 1 Foul");
								if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
								{
									PlayAudioClip(5);
									WhiteBall.isgoodshootsound=true;
									WhiteBall.isfoulsound=true;
								}
								ball.WhiteReset();
							}
							else if(collider.tag == "8ball")
							{
								// The 8-ball wins for player 1 only once counter1 reaches 7; with
								// counter1 at 6, player 2 is declared the winner.
								if (counter1 >= 7) 
								{		
									Debug.Log ("player 1 Win");
									if(_refGamePlay_UIController!=null)
									{
										_refGamePlay_UIController.WiningPlayerStatus(1);
									}
									ball.GameOverShow(1);
								}
								else 
								{
									Debug.Log ("player 2 Win");
									if(_refGamePlay_UIController!=null)
									{
										_refGamePlay_UIController.WiningPlayerStatus(2);
									}
									ball.GameOverShow(2);
								}
							}  
						} 
						else if (collider.tag == "ball_solid") 
						{
							counter2++; 
							WhiteBall.is_firstplayer=false;
							Debug.Log ("player 1 Foul");
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(5);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							Debug.Log ("player 2 counter = " + counter2);
							ball.WhiteReset();
						} 
						else if (collider.tag == "ball_strip") 
						{
							WhiteBall.is_firstplayer=true;
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							counter1++; 
							WhiteBall.is_firstplayer=true;
							Debug.Log ("player 1 counter = " + counter1);
						}
						else if(collider.tag == "8ball")
						{
							if (counter1 >= 7)
							{		
								Debug.Log ("player 1 Win");
								if(_refGamePlay_UIController!=null)
								{
									_refGamePlay_UIController.WiningPlayerStatus(1);
								}
								ball.GameOverShow(1);
							}
							else
							{
								Debug.Log ("player 2 Win");
								if(_refGamePlay_UIController!=null)
								{
									_refGamePlay_UIController.WiningPlayerStatus(2);
								}
								ball.GameOverShow(2);
							}
						}  
					}
					else if (!is_solid)
					{
						if (collider.tag == "ball_solid")
						{
							WhiteBall.is_firstplayer=false;
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(6);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							counter2++; 
							WhiteBall.is_firstplayer=false;
							Debug.Log ("player 2 counter = " + counter2);
						} 
						else if (collider.tag == "ball_strip")
						{
							counter1++; 
							WhiteBall.is_firstplayer=true;
							if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
							{
								PlayAudioClip(5);
								WhiteBall.isgoodshootsound=true;
								WhiteBall.isfoulsound=true;
							}
							Debug.Log ("player 2 Foul");
							ball.WhiteReset();
						}
						else if(collider.tag == "8ball")
						{
							if (counter2 >= 7) 
							{
								Debug.Log ("player 2 Win");
								if(_refGamePlay_UIController!=null)
								{
									_refGamePlay_UIController.WiningPlayerStatus(2);
								}
								ball.GameOverShow(2);
							} 
							else
							{
								Debug.Log ("player 1 Win");
								if(_refGamePlay_UIController!=null)
								{
									_refGamePlay_UIController.WiningPlayerStatus(1);
								}
								ball.GameOverShow(1);
							}
						}  
					}
					else if (collider.tag == "ball_solid") 
					{
						counter1++; 
						WhiteBall.is_firstplayer=true;
						Debug.Log ("player 2 Foul");
						if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
						{
							PlayAudioClip(5);
							WhiteBall.isgoodshootsound=true;
							WhiteBall.isfoulsound=true;
						}
						Debug.Log ("player 1 counter" + counter1);
						ball.WhiteReset();
					} 
					else if (collider.tag == "ball_strip")
					{
						WhiteBall.is_firstplayer=false;
						if(WhiteBall.isgoodshootsound==false && WhiteBall.isfoulsound==false)
						{
							PlayAudioClip(6);
							WhiteBall.isgoodshootsound=true;
							WhiteBall.isfoulsound=true;
						}
						counter2++;
						WhiteBall.is_firstplayer=false;
						Debug.Log ("player 2 counter" + counter2);
					}  
					else if (collider.tag == "8ball") 
					{
						if (counter2 >= 7)
						{
							if(_refGamePlay_UIController!=null)
							{
								_refGamePlay_UIController.WiningPlayerStatus(2);
							}
							ball.GameOverShow(2);
						} 
						else
						{
							if(_refGamePlay_UIController!=null)
							{
								_refGamePlay_UIController.WiningPlayerStatus(1);
							}
							ball.GameOverShow(1);
						}
					} 
				}
			}
			else if(ModeSelection.is_Oneplayer==true)
			{
				// Practice mode only counts pockets across all balls; the fifteenth ends the game
				// through GameOverShow(0).
				practicemodeCounter++;
				Debug.Log ("practice mode counter : "+practicemodeCounter);
				if(practicemodeCounter>=15)
				{
					ball.GameOverShow(0);
				}
			} 
			// After any pocketing in either mode, the ball gets mass 1 and a downward force of
			// 100.
			rigidbody.mass = 1f;
			rigidbody.AddForce(new Vector3(0f, -100f, 0f));
		}
	}
	/// <summary>
	/// Maps a number to a SoundManager method called by name through SendMessage: 1 hit, 2 cue, 3
	/// pocket, 4 border, 5 foul, 6 good shot. Any other number plays nothing.
	/// </summary>
	private void PlayAudioClip(int sound)
	{
		// Looks the manager up again in case Start has not run yet or found nothing.
		if(_refSoundManager==null)
		{
			_refSoundManager=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		}
		if(_refSoundManager!=null)
		{
			if(sound==1)
			_refSoundManager.SendMessage("BallHitClip");
			
			if(sound==2)
			_refSoundManager.SendMessage("CueHitClip");
			
			if(sound==3)
			_refSoundManager.SendMessage("BallPocketClip");
			
			if(sound==4)
			_refSoundManager.SendMessage("BorderSoundClip");
			
			if(sound==5)
			_refSoundManager.SendMessage("FoulSoundClip");
			
			if(sound==6)
			_refSoundManager.SendMessage("GoodShortClip");
		}
	}
}
