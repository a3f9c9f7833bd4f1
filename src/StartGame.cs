/*
 * On start, finds the scene's WhiteBall, enables the camera's MouseOrbit and restarts the ball.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public GameObject cam;

	public GameObject menucam;
	public WhiteBall x;
	public GameObject cue;
	public WhiteBall cueadust1;
	void Start () 
	{
		x=FindObjectOfType<WhiteBall>().GetComponent<WhiteBall>();
		cam.GetComponent<MouseOrbit>().enabled=true;
		x.Restart();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
