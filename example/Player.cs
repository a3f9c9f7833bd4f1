using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: runs the frames and turns each typed line into what the player
/// does in one frame, or in the seconds that "wait" names.
/// </summary>
public static class Player
{
	public const float frameTime = 0.02f;

	/// <summary>
	/// Registers the scenes and loads the first one, as the desktop player or as Android, then runs
	/// its first frame.
	/// </summary>
	public static void Start(bool android)
	{
		Scenes.Register();
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.LoadLevel(0);
		Engine.Frame(frameTime);
		Engine.Frame(frameTime);
	}

	/// <summary>
	/// escape | fire | mouse DX DY | touch began|moved|ended X Y [DX DY] | click OBJECT |
	/// collide OBJECT OBJECT | trigger OBJECT TRIGGER | rest | wait SECONDS | HANDLER
	/// </summary>
	public static void Do(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "escape":
				Input.keysDown.Add(KeyCode.Escape);
				break;
			case "fire":
				Input.buttonsDown.Add("Fire1");
				break;
			case "mouse":
				Axes(w, 1);
				break;
			case "touch":
				TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
				Input.touches = new[] { new Touch { phase = phase, position = new Vector2(Number(w[2]), Number(w[3])) } };
				if (w.Length > 5)
					Axes(w, 4);
				break;
			case "click":
				Named(w[1]).transform.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				break;
			case "collide":
				Engine.Collide(Named(w[1]), Named(w[2]));
				break;
			case "trigger":
				Engine.Trigger(Named(w[1]), Named(w[2]));
				break;
			case "rest":
				Engine.Rest();
				break;
			case "wait":
				for (float t = Number(w[1]); t > 1e-4f; t -= frameTime)
					Engine.Frame(frameTime);
				return;
			default:
				// NGUI takes the press during a frame, once the panels that opened have started.
				Engine.Frame(frameTime);
				Press(w[0]);
				break;
		}
		Engine.Frame(frameTime);
	}

	static void Axes(string[] w, int from)
	{
		Input.axes["Mouse X"] = Number(w[from]);
		Input.axes["Mouse Y"] = Number(w[from + 1]);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("nothing named " + name + " is active");
		return go;
	}

	/// <summary>
	/// As NGUI does for a button: calls the handler on the open panel under UIRoot that has it.
	/// </summary>
	static void Press(string handler)
	{
		MonoBehaviour panel = Under(GameObject.FindGameObjectWithTag("UIRoot").transform)
			.SelectMany(t => t.gameObject.GetComponents<MonoBehaviour>())
			.FirstOrDefault(b => b.GetType().GetMethod(handler, Type.EmptyTypes) != null);
		if (panel == null)
			throw new ArgumentException("no open panel has the button " + handler);
		panel.SendMessage(handler);
	}

	static Transform[] Under(Transform parent)
	{
		return Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
			.Where(t => t.gameObject.activeSelf)
			.SelectMany(t => new[] { t }.Concat(Under(t))).ToArray();
	}

	/// <summary>
	/// The active objects under UIRoot, with what their widgets show and their children in
	/// brackets; then what the cameras show of the table.
	/// </summary>
	public static string Screen()
	{
		GameObject root = GameObject.FindGameObjectWithTag("UIRoot");
		return "on screen: " + (root == null ? "" : Names(root.transform)) + "\ntable: " + Table();
	}

	static string Names(Transform parent)
	{
		return string.Join(", ", Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
			.Where(t => t.gameObject.activeSelf)
			.Select(t => t.name + Shows(t.gameObject) + (t.childCount > 0 && Names(t) != "" ? " [" + Names(t) + "]" : "")));
	}

	static string Shows(GameObject go)
	{
		UISprite sprite = go.GetComponent<UISprite>();
		UISlider slider = go.GetComponent<UISlider>();
		return sprite != null ? " (" + sprite.spriteName + ")"
			: slider != null ? " (" + slider.value.ToString("0.00", CultureInfo.InvariantCulture) + ")" : "";
	}

	/// <summary>
	/// The camera and its music; in the game the cue, the aiming line, the ball-in-hand marker,
	/// the cue ball and the time scale.
	/// </summary>
	static string Table()
	{
		Camera camera = Camera.main;
		string table = camera == null ? "no camera" : "camera " + camera.transform.position
			+ (camera.audio == null ? "" : ", music " + camera.audio.volume.ToString(CultureInfo.InvariantCulture));
		WhiteBall white = UnityEngine.Object.FindObjectOfType<WhiteBall>();
		if (white == null)
			return table;
		return table + ", cue " + Shown(white.cue.renderer) + ", aiming line " + Shown(white.GetComponent<LineRenderer>())
			+ ", ball in hand " + Shown(white.whitereset.renderer) + ", cue ball " + white.transform.position
			+ " velocity " + white.rigidbody.velocity
			+ (Time.timeScale == 1 ? "" : ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
	}

	static string Shown(Renderer renderer)
	{
		return renderer.enabled ? "shown" : "hidden";
	}
}
