/*
 * Lays out a back button and a horizontal volume slider, then handles the first touch while this
 * camera is enabled. Touching back returns to Playing, and touching the knob starts a drag. Moving
 * the touch drags the knob and sets the volume, and lifting or cancelling ends the drag.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;
	public GUITexture	texture_back;

	public GUITexture	texture_volume_slider_bg;
	public GUITexture	texture_volume_slider;
	private bool		slider_moving = false;

	// Use this for initialization
	public virtual void Start () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		Rect rect = new Rect(Global.posx(0), Global.posy(0), Global.posx(50), Global.posx(20));
		Global.SetTextureRect( texture_back, rect );

		float	ws = Global.posx(200);
		Rect	rect1 = new Rect((Global.s_width-ws)/2, Global.posy(80), Global.posx(200), Global.posx(30));
		Global.SetTextureRect( texture_volume_slider_bg, rect1 );
		Rect	rect2 = rect1;
		rect2.width = Global.posx(30);
		Global.SetTextureRect( texture_volume_slider, rect2 );
	}

	public virtual void Update () {
		if ( Input.touches.Length > 0 ) {
			if ( camera.enabled == false )
				return;
			Touch touch = Input.touches[0];
			Vector2 vPoint = Global.ScreenPointToView(touch.position);
			Rect rect2 = Global.GetTextureRect(texture_volume_slider);
			switch( touch.phase )
			{
			case TouchPhase.Began:
				if ( Global.GetTextureRect(texture_back).Contains(vPoint)) {
					Global.last_back_button_time = Time.time;
					g_scr_global.setGameMode ( GameMode.Playing );
				}
				else if ( rect2.Contains(vPoint) )
					slider_moving = true;
				break;
			case TouchPhase.Moved:
				if ( slider_moving ) {
					Rect	rect1 = Global.GetTextureRect(texture_volume_slider_bg);
					// The usable track starts posx(10) to the right of the background's left edge,
					// while its right edge stays put. For example, x 100 and width 200 become x
					// 110 and width 190. A touch at 205 then gives a volume of (205-110)/190 =
					// 0.5, and the tests below clamp the result to 0..1.
					rect1.x += Global.posx(10);
					rect1.width -= Global.posx(10);

					if ( vPoint.x < rect1.x )
						vPoint.x = rect1.x;
					if ( vPoint.x > rect1.xMax )
						vPoint.x = rect1.xMax;
					rect2.x = vPoint.x;
					Global.SetTextureRect( texture_volume_slider, rect2 );
					float	volume = (vPoint.x-rect1.x)/rect1.width;
					Global.SetVolume ( volume );
				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				slider_moving = false;
				break;
			}
		}
	}
}
