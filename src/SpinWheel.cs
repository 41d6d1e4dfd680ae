/*
 * Runs a coin prize wheel as a state machine over SpinState: Ready, Spinning, Stop_Pressed,
 * Stopped, ResultDisplayed. Update passes clicks and touches to processMousePoint, where a press
 * on the button starts the spin and a second press starts braking. Each OnGUI call steps velocity
 * and angle by elapsed Time.time and snaps the wheel to a slice when it halts. Update then shows
 * the prize, credits it once through the global score manager, and three seconds later switches
 * the game to Playing. OnEnable loads the textures, lays out the rectangles and resets the wheel;
 * OnDisable releases the textures.
 */
using UnityEngine;

[System.Serializable]
public class SpinWheel : MonoBehaviour {
	public GameObject g_global;
	public Global g_scr_global;

	public GUITexture texture_bg;
	public GUITexture texture_text;
	public GUITexture texture_bg_bar;
	public Texture2D texture_wheel_bg;
	public Texture2D texture_wheel;
	public Texture2D texture_pin;
	public Texture2D texture_button;
    public GUIText text_result;

	private float ang_velocity;
	private float ang_acceleration;
	private float max_velocity;
	private float ang_current;
	private float prev_time;
	private float stopped_time;
	private float result_displayed_time;
	
	private Rect rc_wheel_bg;
	private Rect rc_wheel;
	private Rect rc_pin;
	private Rect rc_button;

	private int result_coin;
	private int[] coin_counts;
	private SpinState state;

	public SpinWheel(){
		max_velocity = 360;
		// Twenty prize amounts, one per 18-degree slice; 20 × 18 covers 360 degrees, matching the
		// indexes 0 to 19 that the stop snapping produces.
		coin_counts = new int[] {2, 17, 8, 28,35, 15, 33, 7, 25, 40, 22, 7, 37, 18, 9, 20, 36, 12, 7, 40};
		state = SpinState.Ready;
	}
	
	public virtual void Start () {
		this.g_global = GameObject.Find(Global.object_name);
		if(this.g_global != null)
			this.g_scr_global = this.g_global.GetComponent(typeof(Global)) as Global;
		
		Global.IsIphone5();	// to get s_height, s_width

		this.text_result.fontSize = (int)Global.posx(60);
        this.text_result.material.color = new Color(0.9f, 0, 0, 1);

		var offset = Global.posx(220);
		if(Global.IsIpad())
			offset = Global.posx(150);
		else if(Global.IsIphone5())
			offset = Global.posx(300);

		Global.SetTextPosition(this.text_result, new Vector2(Global.s_width / 2f, Global.posx(300)));
	}
	
	public virtual void OnEnable () {
		Resources.UnloadUnusedAssets();
		
		this.texture_bg.texture = Resources.Load("spin/Bg_spin") as Texture;
		this.texture_text.texture = Resources.Load("spin/spin_text") as Texture;
		this.texture_bg_bar.texture = Resources.Load("spin/Bg_spin01") as Texture;

		this.texture_wheel_bg = Resources.Load("spin/Bg_wheel")as Texture2D;
		this.texture_wheel = Resources.Load("spin/Bg_spinnb") as Texture2D;
		this.texture_button = Resources.Load("spin/Bt_start") as Texture2D;
		this.texture_pin = Resources.Load("spin/Bt_pin") as Texture2D;

		state = SpinState.Ready;
		this.ang_velocity = 0;
		this.ang_acceleration = 0;
		this.ang_current = 0;

		Global.SetTextureRect(this.texture_bg, new Rect(0, 0, Global.s_width, Global.s_height));
		Global.SetTextureRect(this.texture_bg_bar, new Rect(0, 0, Global.s_width, Global.posx(54)));

		Global.IsIphone5();	// to get s_height, s_width
		var offset = Global.posx(60);
		if(Global.IsIpad())
			offset = Global.posx(10);
		else if(Global.IsIphone5())
			offset = Global.posx(100);

		Global.SetTextureRect(this.texture_text, new Rect(Global.posx(30) / 2, Global.posx(100), Global.posx(738), Global.posx(110)));

		// rc_wheel_bg is built first because the wheel, button and pin rectangles take their
		// vertical position from its top.
		this.rc_wheel_bg = new Rect(Global.posx(0) / 2, Global.s_height - Global.posx(730), Global.posx(768), Global.posx(730));
		this.rc_wheel = new Rect(Global.posx(224) / 2, rc_wheel_bg.top + Global.posx(54), Global.posx(544), Global.posx(544));
		this.rc_button = new Rect(Global.posx(560) / 2, rc_wheel_bg.top + Global.posx(223), Global.posx(208), Global.posx(210));
		this.rc_pin = new Rect(Global.posx(720) / 2, rc_wheel_bg.top - Global.posx(8), Global.posx(48), Global.posx(96));
		
		// The result text stays hidden until the wheel stops and Update fills it in.
		this.text_result.active = false;
	}
	
	public virtual void OnDisable(){
		if(this.texture_bg != null)
			this.texture_bg.texture = null;
		if(this.texture_bg_bar != null)
			this.texture_bg_bar.texture = null;
		if(this.texture_text != null)
			this.texture_text.texture = null;

		// The button texture may hold the stop image by now; unloading it here lets the next
		// OnEnable show the start image again.
		if(this.texture_wheel_bg != null)
			Resources.UnloadAsset(this.texture_wheel_bg);
		if(this.texture_wheel != null)
			Resources.UnloadAsset(this.texture_wheel);
		if(this.texture_pin != null)
			Resources.UnloadAsset(this.texture_pin);
		if(this.texture_button != null)
			Resources.UnloadAsset( this.texture_button);
		Resources.UnloadUnusedAssets();
	}


    public virtual void OnGUI()
    {	
		// Physics runs only while spinning or braking; in other states the wheel is just redrawn
		// at its last angle.
		if(this.state == SpinState.Spinning || this.state == SpinState.Stop_Pressed){
			float passed_time = Time.time;

			// Braking scale: at 100 deg/s or more the full -180 deg/s² applies; below 100 it
			// becomes -18, below 10 it becomes -15.3, and below 5 it becomes -12.6. From 360 deg/s
			// the wheel takes about 1.4 s to reach 100, then about 5 s more to reach 10.
			float acc_coef = 1;
			if(this.state == SpinState.Stop_Pressed){
				if(this.ang_velocity < 5)
					acc_coef = 0.07f;
				else if(this.ang_velocity < 10)
					acc_coef = 0.085f;
				else if(this.ang_velocity < 100)
					acc_coef = 0.1f;
			}
			// Euler step over the time since prev_time, which each button press resets so the
			// first step ignores time spent waiting in Ready; while spinning, 250 deg/s² reaches
			// the 360 deg/s cap in about 1.44 s.
			this.ang_velocity += 
				(passed_time - this.prev_time) * this.ang_acceleration * acc_coef;
			if(this.ang_velocity >= this.max_velocity)
				this.ang_velocity = this.max_velocity;
			// Clamping to exactly zero is what lets the equality test below detect the halt.
			if(this.state == SpinState.Stop_Pressed)
				if(this.ang_velocity < 0)
					this.ang_velocity = 0;

			this.ang_current += this.ang_velocity * (passed_time - this.prev_time);
			// Wraps by truncating to an int, so the fraction is dropped: 365.7 becomes 5.
			if(this.ang_current >= 360){
				int n = (int)this.ang_current;
				n %= 360;
				this.ang_current = n;
			}

			if(this.state == SpinState.Stop_Pressed && this.ang_velocity == 0){
				this.state = SpinState.Stopped;

				// This snaps to the nearest slice: add 8, then floor to a multiple of 18. For
				// example, 100 becomes 108, and 95 becomes 90. Angles of 352 and above count from
				// -8, so they snap to slice 0. This keeps the index at 19 or below.
				int n2 = (int)this.ang_current;
				if( n2 + 8 >= 360 )
					n2 -= 360;

				n2 += 8;
				n2 = n2 / 18;
				n2 *= 18;
				this.ang_current = n2;

				int _i = (int)(this.ang_current / 18);
				this.result_coin = this.coin_counts[_i];

				stopped_time = Time.time;
			}

			// Stored after each step so the next call integrates only the time since this one.
			this.prev_time = passed_time;
		}

		// Draw coin wheel		
		Global.DrawTexture(this.texture_wheel, this.rc_wheel, ang_current);
		
		// Draw coin wheel background		
		Global.DrawTexture(this.texture_wheel_bg, this.rc_wheel_bg, 0);

		// Draw Button		
		Global.DrawTexture(this.texture_button, this.rc_button, 0);

		// Draw pin		
		Global.DrawTexture(this.texture_pin, this.rc_pin, 0);

    }

    public virtual void processMousePoint(Vector3 mouse_pos)
    {
		// Presses are ignored while this object's camera is disabled or the object is inactive.
		if(!this.gameObject.camera.enabled || !this.gameObject.active)
			return;

		Vector2 mouse_viewpos = Global.ScreenPointToView(mouse_pos);	// user's input

		if( this.rc_button.Contains(mouse_viewpos) ){
			// Only Ready and Spinning react; presses while braking, stopped or showing the result
			// do nothing.
			if(this.state == SpinState.Ready){
				this.texture_button = Resources.Load("spin/Bt_stop") as Texture2D;
	
				this.state = SpinState.Spinning;
				this.ang_velocity = 0;
				this.ang_acceleration = 250;
				this.max_velocity = 360;

				prev_time = Time.time;

				Resources.UnloadUnusedAssets();
			}
			else if(this.state == SpinState.Spinning){
				this.ang_acceleration = -180;
				prev_time = Time.time;
				
				state = SpinState.Stop_Pressed;
			}
		}
    }


    public virtual void Update()
    {
	
		// Mouse clicks take priority; otherwise only the first touch is used, and only when it
		// begins.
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
				
				// Returning here also skips the result handling below for this frame, delaying it
				// by one frame.
				return;
			}
		}//if
		
		// Moving to ResultDisplayed right after crediting keeps the prize from being added again
		// on later frames.
		if(state == SpinState.Stopped){
			
			this.text_result.active = true;
			this.text_result.text = "You just won " + this.result_coin + " coins!";
			
			this.g_scr_global.g_scr_score_manager.IncreaseAvailableCoinCount(this.result_coin, true);
	
			state = SpinState.ResultDisplayed;
			result_displayed_time = Time.time;
		}
		
		if(state == SpinState.ResultDisplayed){
			float passed_seconds = Time.time - this.result_displayed_time;
			// The state stays ResultDisplayed, so after three seconds setGameMode(Playing) is
			// called on every later Update while this component keeps running.
			if(passed_seconds > 3){
				this.g_scr_global.setGameMode(GameMode.Playing);
			}
		}
	}

}
