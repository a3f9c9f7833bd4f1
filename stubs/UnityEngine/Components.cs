// Stand-in for the Unity 4 engine (UnityEngine.dll): the built-in components and assets the scripts
// use. Nothing is rendered: what a player would hear is printed, and the host says what physics
// would (Engine.Collide, Engine.Trigger, Engine.Rest).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return Engine.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position)
		{
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play()
		{
			isPlaying = true;
			return true;
		}
	}

	/// <summary>
	/// A screen-space picture; pixelInset is its rectangle on the screen, in pixels.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	/// <summary>
	/// Forces change the velocity over one physics step; the body sleeps once nothing moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool freezeRotation;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Engine.fixedStep / mass);
		}

		/// <summary>
		/// Off the centre, the force also spins the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			angularVelocity = angularVelocity + Vector3.Cross(position - transform.position, force) * (Engine.fixedStep / mass);
		}

		public bool IsSleeping()
		{
			return velocity == Vector3.zero && angularVelocity == Vector3.zero;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		internal Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	/// <summary>
	/// No geometry: a ray hits nothing.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
