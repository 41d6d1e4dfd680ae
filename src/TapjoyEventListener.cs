using UnityEngine;

/// <summary>
/// Sits on Global.tapjoy_listener: hands the tap points that Tapjoy loaded to Global, and reports
/// the level action that ScoreManager sends.
/// </summary>
[System.Serializable]
public class TapjoyEventListener : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public virtual void OnEnable () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		TapjoyPlugin.tapPointsLoadedEvent += tapPointsLoaded;
	}

	public virtual void OnDisable () {
		TapjoyPlugin.tapPointsLoadedEvent -= tapPointsLoaded;
	}

	void tapPointsLoaded ( int points ) {
		g_scr_global.tapjoyTapPointsLoaded();
	}

	public virtual void ShowTapjoyAction () {
		TapjoyPlugin.ActionComplete("YOUR_TAPJOY_ACTION_ID_LEVEL2");
	}
}
