using UnityEngine;

/// <summary>
/// Destroys its own GameObject interval seconds after Start. Zero destroys it at the end of the
/// first frame.
/// </summary>
public class SelfDestroyAfterInterval : MonoBehaviour 
{
	public float interval;
	// Use this for initialization
	void Start () 
	{
		Destroy(this.gameObject,interval);
	}
}
