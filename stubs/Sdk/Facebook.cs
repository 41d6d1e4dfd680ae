// Stand-in for the Facebook plugin (FacebookAndroid, FacebookManager, Facebook): sign-in is not
// rebuilt, so no session is ever valid and a login answers through loginFailedEvent.
using System;
using UnityEngine;

public enum FacebookSessionDefaultAudience { Everyone }

public static class FacebookManager
{
	// No session ever opens here, so no handler is kept.
	public static event Action sessionOpenedEvent { add { } remove { } }
	public static event Action<string> loginFailedEvent;

	internal static void LoginFailed(string error)
	{
		if (loginFailedEvent != null)
			loginFailedEvent(error);
	}
}

public static class FacebookAndroid
{
	public static void init() { Debug.Log("Facebook : init"); }

	public static bool isSessionValid() { return false; }

	public static void login()
	{
		Debug.Log("Facebook : login");
		FacebookManager.LoginFailed("no sign-in service here");
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience) { Debug.Log("Facebook : reauthorize"); }
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postMessage(string message, Action<string, object> completionHandler) { Debug.Log("Facebook : post " + message); }
}
