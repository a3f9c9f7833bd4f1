/*
 * Orbits the camera around target at a fixed distance, turning mouse-axis deltas into yaw (x) and
 * pitch (y). Awake places the camera once. On each physics step, unless the game is paused, a
 * moving touch on level_guitexture rotates it; off Android and iPhone, the mouse drives it through
 * BallPositoin on every step. Pitch is clamped to yMinLimit..yMaxLimit, and yaw has no bound.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour
{
		public Transform target;
		public float distance = 100.0f;
		public float xSpeed = 250.0f;
		public float ySpeed = 120.0f;
		public float yMinLimit = -20f;
		public float yMaxLimit = 80f;
		private float x = 0.0f;
		private float y = 0.0f;
		public GUITexture level_guitexture;
		public WhiteBall cueadust;
		public float H = Screen.height;
		public float W = Screen.width / 6f;
		public GUITexture splash;
		void Awake()
		{
				BallPositoin();
		}
		void Start ()
		{
				// Seeds the angles from the rotation Awake just set, so later input continues from
				// that orientation.
				Vector3 angles = transform.eulerAngles;
				x = angles.y;
				y = angles.x;

				if (this.rigidbody)
						this.rigidbody.freezeRotation = true;
		}

		void FixedUpdate ()
		{
				if (GamePlay_UIController.isPaused == true)
						return;
				if (target) {
						if (Input.touchCount > 0) {
								foreach (Touch touch in Input.touches) { 
										if (touch.phase == TouchPhase.Moved && level_guitexture.HitTest (touch.position)) {
												// Each axis unit moves the angle by speed times
												// 0.02: a Mouse X delta of 1 adds 250 × 0.02 = 5
												// degrees of yaw.
												x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
												y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
												Debug.Log ("x :" + x + ", y :" + y);
												y = ClampAngle (y, yMinLimit, yMaxLimit);
												
												Quaternion rotation = Quaternion.Euler (y, x, 0);
												// Rotating (0, 0, -distance) places the camera
												// distance units behind target along its view; with
												// both angles at 0 and distance 100, it sits at
												// target + (0, 0, -100).
												Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
												
												transform.rotation = rotation;
												transform.position = position;
										}
								} 
						}

						if (!IsMobile ()) {
								BallPositoin ();
						}
				}

		}

		static float ClampAngle (float angle, float min, float max)
		{
				// Wraps by one turn before clamping: -400 becomes -40, which the clamp to -20..80
				// then raises to -20.
				if (angle < -360)
						angle += 360;
				if (angle > 360)
						angle -= 360;
				return Mathf.Clamp (angle, min, max);
		}
		public void BallPositoin ()
		{
				x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
				y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
				y = ClampAngle (y, yMinLimit, yMaxLimit);
				Quaternion rotation = Quaternion.Euler (y, x, 0);
				Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
				
				transform.rotation = rotation;
				transform.position = position;
		}
		bool IsMobile ()
		{
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
						return true;
				return false;
		}
}
