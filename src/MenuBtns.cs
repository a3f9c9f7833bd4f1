/*
 * Turns a tap or mouse release on a GUI button into an action chosen by btn_type, and plays a
 * click sound first. Play and pause change Time.timeScale and swap btn_type, so one button
 * alternates between them. Digit types swap the level texture.
 */
using UnityEngine;

public class MenuBtns : MonoBehaviour
{
	public string btn_type ;
	public GUITexture level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public WhiteBall whiteballforce;
	public static bool shootdeactive=true;
	void Start () 
	{

	}
	void Update () 
	{

		if (Input.touchCount > 0)

		{
						foreach (Touch touch in Input.touches)
						{ 
								 // Only a touch that is just starting and lands on
								 // level_guitexture counts, so a finger moving across the button
								 // does not trigger it.
								 if (touch.phase == TouchPhase.Began && level_guitexture.HitTest(touch.position))
								 {
										 buttonAction();
								 }
						} 
				}

	}
	void OnMouseUp()
	{
		buttonAction();
	}
	void buttonAction()
	{
		audio.PlayOneShot(click_BtnSound);
		if(btn_type=="info")
		{
			Debug.Log("info clicked");
		}
		else if(btn_type=="play")
		{
			// After resuming, btn_type becomes pause so the next press takes the pause branch;
			// stop, restart and levels also freeze time and leave the button as play.
			Time.timeScale=1;
			btn_type="pause";
		}
		else if(btn_type=="pause")
		{
			Time.timeScale=0;
			btn_type="play";
		}
		else if(btn_type=="stop")
		{
			Time.timeScale=0;
			btn_type="play";
		}
		else if(btn_type=="restart")
		{
			Time.timeScale=0;
			btn_type="play";
		}
		else if(btn_type=="levels")
		{
			Time.timeScale=0;
			btn_type="play";
		}
		else if(btn_type=="1")
		{
			// The digit is the index: btn_type "3" shows level_tex2d[3], so showing "6" needs an
			// array of at least seven entries.
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
		else if(btn_type=="2")
		{
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
		else if(btn_type=="3")
		{
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
		else if(btn_type=="4")
		{
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
		else if(btn_type=="5")
		{
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
		else if(btn_type=="6")
		{
			level_guitexture.texture=level_tex2d[int.Parse(btn_type)];
		}
	}
}
