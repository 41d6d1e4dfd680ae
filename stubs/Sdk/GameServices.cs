// Stand-ins for the game-service and device plugins (GameCircle, Game Center, Etcetera): each logs
// what it was asked and shows nothing.
using UnityEngine;

public static class GameCircle
{
	public static void init(bool supportsAchievements, bool supportsLeaderboards, bool supportsWhispersync, bool popupsAtTop) { Debug.Log("GameCircle : init"); }

	public static void showLeaderboardsOverlay() { Debug.Log("GameCircle : leaderboards"); }
}

public class GameCircleListener : MonoBehaviour
{
	public void reportScore(long score) { Debug.Log("GameCircle : report score " + score); }
}

public class GameCenterEventListener : MonoBehaviour
{
}

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton) { Debug.Log("Etcetera : alert " + title + " : " + message); }

	public static void askForReviewNow(string title, string message, bool isAmazonAppStore) { Debug.Log("Etcetera : review " + title + " : " + message); }
}

public static class ResultLogger
{
	public static void logObject(object result) { Debug.Log("Result : " + result); }
}
