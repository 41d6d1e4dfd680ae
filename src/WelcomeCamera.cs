/*
 * Lays out and fills the welcome screen that reports coins gained while offline, and moves to the
 * sale info screen when the continue button is pressed. Start sizes fonts and places textures and
 * texts using Global's screen size and posx scaling. It then calls refreshTexts, which reads the
 * score manager through g_scr_global when increased_count is not positive. Update passes a click
 * or a newly begun first touch to processMousePoint, which checks it against the continue button's
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class WelcomeCamera : MonoBehaviour {
    public GameObject g_global;
    public Global g_scr_global;

	
	public GUITexture texture_bg_welcome;
	public GUITexture texture_bg_welcome_top;
	public GUITexture texture_btn_continue;

	public Font font_text;
	
	public GUIText text_title;
	public GUIText text_first_line;
	public GUIText text_label_regeneration_rates;
	public GUIText text_regeneration_rates;

	public int increased_count;
	
	
	// Use this for initialization
	public virtual void Start () {
		if(this.g_global != null) 
			this.g_scr_global = this.g_global.GetComponent(typeof(Global)) as Global;
		
		
		// Font sizes scale through Global.posx like the layout below, so text keeps its proportion
		// to the screen.
		this.text_title.fontSize = (int)Global.posx(50);
		this.text_first_line.fontSize = (int)Global.posx(40);
		this.text_label_regeneration_rates.fontSize = (int)Global.posx(40);
		this.text_regeneration_rates.fontSize = (int)Global.posx(40);
		
		this.texture_bg_welcome.pixelInset = new Rect(0, Global.s_height - Global.posx(915), Global.s_width, Global.posx(915));
		this.texture_bg_welcome_top.pixelInset = new Rect(0, 0, Global.s_width, Global.posx(196));
		this.texture_btn_continue.pixelInset = new Rect(Global.posx(245), Global.s_height - Global.posx(232), Global.posx(305), Global.posx(112));

		Global.SetTextPosition(this.text_title, new Vector2(Global.posx(384), Global.posx(250)));
		Global.SetTextPosition(this.text_first_line, new Vector2(Global.posx(384), Global.s_height - Global.posx(500)));
		Global.SetTextPosition(this.text_label_regeneration_rates, new Vector2(Global.posx(384), Global.s_height - Global.posx(410)));
		Global.SetTextPosition(this.text_regeneration_rates, new Vector2(Global.posx(384), Global.s_height - Global.posx(312)));
			
		// Texts are filled only after fonts and positions are set.
		this.refreshTexts();
		
		
	}
	
	
	public virtual void refreshTexts(){
		// Three cases: a positive increased_count reports the gain. Otherwise a coin count at or
		// above the regeneration limit, such as 120 against a limit of 100, gets the limit
		// message, and anything lower reports zero.
		if(this.increased_count > 0)
	        this.text_first_line.text = "While offline you gained " + this.increased_count.ToString() + " coins."; 
	    else{
			if(this.g_scr_global.g_scr_score_manager.available_coin_count >= Global.param_coin_regeneration_limit)
		    	this.text_first_line.text = "You already have more coins than\nthe coin max regeneration limit.";
			else	
		    	this.text_first_line.text = "While offliine you gained 0 coin.";
		}

		// Only the limit comes from Global; the two regeneration intervals in this text are fixed
		// strings.
		this.text_regeneration_rates.text = "While Offline : 5 Minutes\nWhile Online : 30 Seconds\nCoin Regeneration Limit : " 
			+ Global.param_coin_regeneration_limit + " Coins";
		
	}
	
	public virtual void processMousePoint(Vector3 mouse_pos)
	{
		// Input is ignored while this object's camera is disabled.
		if(!this.gameObject.camera.enabled)
			return;
			
		Vector2 mouse_viewpos = Global.ScreenPointToView(mouse_pos);	// user's input
		
		if( Global.TextureContainsViewPoint(this.texture_btn_continue, mouse_viewpos) ){         // To go to the game mode
			// The press time is recorded before the mode changes to SaleInfo.
			Global.last_back_button_time = Time.time;
			
	        this.g_scr_global.setGameMode(GameMode.SaleInfo);
		}
	}

	 // Update is called once per frame
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector3 mouse_pos = Input.mousePosition;
			processMousePoint(mouse_pos);
		}else if(Input.touches.Length > 0){
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began)
			{
				processMousePoint(touch.position);
			}
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				return;
			}
		}//if
	}
	
	public virtual void refreshSoundTexture(){
	}	

}
