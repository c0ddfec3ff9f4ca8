// Stand-in for the Facebook service, not the real one: it prints what would be posted.
using UnityEngine;

public static class Facebook
{
	public static void Post(string message) { Debug.Log("facebook post: " + message); }
}
