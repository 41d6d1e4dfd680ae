/*
 * Lays out the coin-shop screen and turns taps into actions. Start places a full-screen
 * background, a top band, a back button and four stacked purchase buttons, all sized with Global's
 * scaling helpers. Each tap is converted to view coordinates and tested against the back button
 * first, then the purchase buttons from top to bottom. The first hit either returns to play or
 * asks Global to buy the matching platform-specific product.
 */
using UnityEngine;

[System.Serializable]
public class CoinShopCamera : MonoBehaviour {
	public GameObject g_global;
	public Global g_scr_global;

	public GUITexture texture_back;
	public GUITexture texture_10coin;
	public GUITexture texture_25coin;
	public GUITexture texture_250coin;
	public GUITexture texture_1200coin;

	public GUITexture texture_coinshop_bg;
	public GUITexture texture_coinshop_bg_top;

	void  Start (){
		if (g_global != null)
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));

		Global.SetTextureRect (texture_coinshop_bg, new Rect(0,0,Global.s_width, Global.s_height));
		Global.SetTextureRect (texture_coinshop_bg_top, new Rect(0,0,Global.s_width, Global.posx(212)));

		Global.SetTextureRect (texture_back, new Rect(Global.posx(6), Global.posy(60), Global.posx(134.5f), Global.posx(111.5f)));
		// The four purchase buttons share a 432 by 128 scaled size, are centred horizontally, and
		// sit at posy 272, 418, 564 and 710, which is 146 units apart.
		Global.SetTextureRect (texture_10coin, new Rect(Global.s_width/2 - Global.posx(216), Global.posy(272), Global.posx(432), Global.posx(128)));
		Global.SetTextureRect (texture_25coin, new Rect(Global.s_width/2 - Global.posx(216), Global.posy(418), Global.posx(432), Global.posx(128)));
		Global.SetTextureRect (texture_250coin, new Rect(Global.s_width/2 - Global.posx(216), Global.posy(564), Global.posx(432), Global.posx(128)));
		Global.SetTextureRect (texture_1200coin, new Rect(Global.s_width/2 - Global.posx(216), Global.posy(710), Global.posx(432), Global.posx(128)));
	}

	public void processMousePoint(Vector3 mouse_pos){
		if (this.gameObject.camera.enabled == false)
			return;
 
		// The purchase rectangles are read back from their textures and tested in the same view
		// space that ScreenPointToView returns.
		Rect r1 = new Rect();
		Rect r2 = new Rect();
		Rect r3 = new Rect();
		Rect r4 = new Rect();
		r1 = Global.GetTextureRect (texture_10coin);
		r2 = Global.GetTextureRect (texture_25coin);
		r3 = Global.GetTextureRect (texture_250coin);
		r4 = Global.GetTextureRect (texture_1200coin);

		Vector2 v_pos = Global.ScreenPointToView (mouse_pos);

		// The loop body runs at most once, so break ends the tests at the first hit; a tap that
		// misses every button does nothing.
		while (true) {
			if (Global.TextureContainsViewPoint (texture_back, v_pos)) {
				Global.last_back_button_time = Time.time;
				g_scr_global.setGameMode (GameMode.Playing);
				break;
			}
			if (r1.Contains (v_pos)) {
				// In top-to-bottom order the buttons map to the product prefixes for 100, 350, 750
				// and 1200 coins; each prefix is resolved for the platform and turned into a
				// string before purchaseItem gets it.
				g_scr_global.purchaseItem (Global.GetStaticValByPlatform (typeof(Global), "inapp_100coins_").ToString ());
				break;
			}
			if (r2.Contains (v_pos)) {
				g_scr_global.purchaseItem (Global.GetStaticValByPlatform (typeof(Global), "inapp_350coins_").ToString ());
				break;
			}
			if (r3.Contains (v_pos)) {
				g_scr_global.purchaseItem (Global.GetStaticValByPlatform (typeof(Global), "inapp_750coins_").ToString ());
				break;
			}
			if (r4.Contains (v_pos)) {
				g_scr_global.purchaseItem (Global.GetStaticValByPlatform (typeof(Global), "inapp_1200coins_").ToString ());
				break;
			}
			break;
		}
	}
	
	void  Update (){
		// Update reads input every frame without checking the camera; processMousePoint drops the
		// tap when the camera is disabled.
		if (Input.GetMouseButtonDown (0)) {
			Vector3 pos = Input.mousePosition;
			processMousePoint (pos);
		}
		else if(Input.touches.Length > 0){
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
