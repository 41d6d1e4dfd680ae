using UnityEngine;

/// <summary>
/// Prize page camera: lists how many of each prize's four kinds were collected, and returns to
/// play from its back button.
/// </summary>
[System.Serializable]
public class PrizeCamera : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public GUIText		text_prize_counts;
	public GUITexture	texture_back;

	// Use this for initialization
	public virtual void Start () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		// The back button sits where the other pages have theirs.
		Global.SetTextureRect( texture_back, new Rect(Global.posx(6), Global.posy(60), Global.posx(134.5f), Global.posx(111.5f)) );
		Global.SetTextPosition( text_prize_counts, new Vector2(Global.posx(384), Global.posy(250)) );
		OnPrizeCountChanged();
	}

	/// <summary>
	/// Called by the prize manager whenever the tally changes, also while this page is hidden and
	/// before its Start.
	/// </summary>
	public virtual void OnPrizeCountChanged () {
		if ( g_scr_global == null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));
		PrizeManager pm = g_scr_global.g_scr_prize_manager;

		string text = "";
		for ( int i = 0; i < 10; i++ ) {
			text += (i == 0 ? "" : "\n") + "Prize " + (i + 1) + " :";
			for ( int j = 0; j < 4; j++ )
				text += " " + pm.getPrizeCount(i, j);
		}
		text_prize_counts.text = text;
	}

	public virtual void processMousePoint( Vector3 mouse_pos )
	{
		if ( camera.enabled == false )
			return;

		Vector2 vPoint = Global.ScreenPointToView( mouse_pos );
		if ( Global.TextureContainsViewPoint( texture_back, vPoint ) ) {
			Global.last_back_button_time = Time.time;
			g_scr_global.setGameMode ( GameMode.Playing );
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Vector3	mouse_pos = Input.mousePosition;
			processMousePoint( mouse_pos );
		}
		else if ( Input.touches.Length > 0 )
		{
			Touch touch = Input.touches[0];
			if ( touch.phase == TouchPhase.Began )
				processMousePoint( touch.position );
		}
	}
}
