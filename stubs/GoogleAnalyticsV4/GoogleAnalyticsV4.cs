// Stand-in for the Google Analytics V4 plug-in: the session, screen and event hits the scripts send.
// Each hit is printed instead of sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void StartSession()
	{
		Console.WriteLine("analytics: session started");
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("analytics: screen " + title);
	}

	public void LogEvent(EventHitBuilder builder)
	{
		Console.WriteLine("analytics: event " + builder.category + " / " + builder.action);
	}
}

public class EventHitBuilder
{
	internal string category, action;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}
}
