/*
 * Forwards the billing plugin's answers to Global. OnEnable resolves the Global script and
 * subscribes one handler to each of GoogleIAB's four static events, and OnDisable removes them.
 */
using UnityEngine;

/// <summary>
/// Sits on Global.inapp_listener and hands each answer of the billing plugin to Global.
/// </summary>
[System.Serializable]
public class InAppEventListener : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public virtual void OnEnable () {
		// When g_global is null, the g_scr_global link set from outside is kept.
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		GoogleIAB.billingSupportedEvent += billingSupported;
		GoogleIAB.queryInventorySucceededEvent += queryInventorySucceeded;
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent += purchaseFailed;
	}

	/// <summary>
	/// The events are static, so a disabled listener would otherwise still receive answers.
	/// </summary>
	public virtual void OnDisable () {
		GoogleIAB.billingSupportedEvent -= billingSupported;
		GoogleIAB.queryInventorySucceededEvent -= queryInventorySucceeded;
		GoogleIAB.purchaseSucceededEvent -= purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent -= purchaseFailed;
	}

	void billingSupported () {
		g_scr_global.IAB_billingSupportedEvent();
	}

	/// <summary>
	/// The owned list is dropped; Global only learns that the query succeeded.
	/// </summary>
	void queryInventorySucceeded ( string[] owned ) {
		g_scr_global.IAB_queryInventorySucceededEvent();
	}

	void purchaseSucceeded ( string id ) {
		g_scr_global.purchaseSuccessed(id);
	}

	void purchaseFailed ( string error ) {
		g_scr_global.purchaseFailed(error);
	}
}
