// Stand-in for the Unity 4 engine (UnityEngine.dll): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the scripts call. Engine.cs runs their lifecycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of all engine objects. A destroyed Object is false and compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool dead { get { return destroyed; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.dead;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			if (!aliveA || !aliveB)
				return aliveA == aliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Copies a GameObject with its children and components, named "name(Clone)".
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes obj, and a GameObject's children, at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Active<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public string tag { get; set; }

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.Active<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Active<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool dead { get { return destroyed || gameObject.destroyed; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.Send(gameObject, methodName, null, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// Base of the scripts. Awake, Start, Update, FixedUpdate and the messages are found by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs routine to its first yield now; the rest runs in later frames while this object lives.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}
	}

	/// <summary>
	/// Local position, rotation and scale under a parent; the world values are composed from the
	/// parents. Setting parent keeps the world values.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				SetParent(value);
				position = worldPosition;
				rotation = worldRotation;
				localScale = parent == null ? worldScale : Vector3.Divide(worldScale, parent.lossyScale);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		/// <summary>
		/// Moves along this object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}
	}
}
