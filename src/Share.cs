using UnityEngine;
using System;

/// <summary>
/// Shares the game by mail: CallToShareMethod opens a mailto link with the subject and body set in
/// the scene.
/// </summary>
public class Share : MonoBehaviour {

	public string subject;

	public string body;

	void CallToShareMethod()
	{
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
	}
}
