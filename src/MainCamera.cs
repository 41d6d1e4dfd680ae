using UnityEngine;

/// <summary>
/// Holds only the link to the shared Global component.
/// </summary>
[System.Serializable]
public class MainCamera : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public MainCamera() {}

	// Use this for initialization
	public virtual void Start () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
