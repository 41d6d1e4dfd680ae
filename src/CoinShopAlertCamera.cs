/*
 * Shows a centred alert panel with a coin-shop button and handles taps while its camera is
 * enabled. A tap on the button switches the game to the coin shop, and a tap anywhere else returns
 * to play.
 */
using UnityEngine;

[System.Serializable]
public class CoinShopAlertCamera : MonoBehaviour {
	public GameObject g_global;
	public Global g_scr_global;

	public GUITexture texture_coinshop;
	public GUITexture texture_alert_bg;
	public float last_touch_time;

	void  Start (){
		if (g_global != null)
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));

		// Both rectangles are centred and use posx for width and height alike, which keeps the 638
		// by 352 proportions; the button is placed 200 scaled units from the panel's own y.
		Global.SetTextureRect (texture_alert_bg, new Rect(Global.s_width/2 - Global.posx(638)/2, Global.s_height/2 - Global.posx(352)/2, Global.posx(638), Global.posx(352)));
		Global.SetTextureRect (texture_coinshop, new Rect(Global.s_width/2 - Global.posx(313)/2, Global.s_height/2 - Global.posx(352)/2 + Global.posx(200), Global.posx(313), Global.posx(109)));
	}

	public void processMousePoint(Vector3 mouse_pos){
		if (this.gameObject.camera.enabled == false)
			return;

		// Taps within half a second of last_touch_time are ignored; this class only reads that
		// field.
		if (Time.time < last_touch_time + 0.5f) {
			return;
		}
		
		Vector2 v_pos = Global.ScreenPointToView (mouse_pos);
		if (Global.TextureContainsViewPoint (texture_coinshop, v_pos)) {
			g_scr_global.setGameMode(GameMode.CoinShop);
		} else {
			g_scr_global.setGameMode(GameMode.Playing);
		}
	}

	void  Update (){
		if (this.gameObject.camera.enabled == false)
			return;
 
		// A mouse press is handled first; otherwise only the first touch counts, and only in its
		// Began phase.
		if(Input.GetMouseButtonDown(0)){
			Vector3 pos = Input.mousePosition;
			processMousePoint(pos);
		}
		else if (Input.touches.Length > 0)
		{
			Touch myTouch = Input.touches[0];
			switch (myTouch.phase)
			{
			case TouchPhase.Began: 
				processMousePoint(myTouch.position);
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				return;
			}
		}
	}
}
