// Stand-in for the NGUI plug-in: the widgets the scripts set. Nothing is drawn; the host reads
// their values and shows which objects are active.
using UnityEngine;

/// <summary>
/// Marks the root of the UI; panels are placed under it.
/// </summary>
public class UIRoot : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	/// <summary>
	/// How full the slider is, from 0 to 1.
	/// </summary>
	public float value;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

/// <summary>
/// Plays its scale tween while enabled.
/// </summary>
public class TweenScale : MonoBehaviour
{
}
