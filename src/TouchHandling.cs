/*
 * Turns a click or touch into a dropped coin while the game is in Playing mode. Start caches the
 * score manager and the spawn object's pose and screen depth. processMousePoint casts a ray at the
 * pointer. If the ray crosses objectForTouch's collider bounds and hits any collider, it spends
 * one available and one droppable coin to spawn a coin through the bonus manager, or opens the
 * coin shop alert when none are available.
 */
using UnityEngine;

[System.Serializable]
public class TouchHandling : MonoBehaviour {
    public GameObject g_global;
    public Global g_scr_global;

	private Rect rcTouchRect = new Rect(100, 100, 100, 100);	// for P1
	
	private Vector3 gen_coin_pos;	// generated coin position
	private Quaternion gen_coin_rotation;	// generated coin rotation
	
	public Vector3 first_screen_position;	// touchable area
	
	public GameObject object_for_first_position;
	public GameObject objectForTouch;
	public GameObject coinObject;
	
	private ScoreManager scr_score_manager;



	// Use this for initialization
	public virtual void Start () {
	
		// scr_score_manager is cached only when g_global is assigned, and processMousePoint relies
		// on it.
		if(this.g_global != null){
			this.g_scr_global = this.g_global.GetComponent(typeof(Global)) as Global;

			this.scr_score_manager = this.g_scr_global.g_scr_score_manager;
		}
			
		// Its z is the spawn object's depth from the camera, reused below so ScreenToWorldPoint
		// maps the pointer onto that depth.
		this.first_screen_position = Camera.main.WorldToScreenPoint(this.object_for_first_position.transform.position);

		this.gen_coin_pos = this.object_for_first_position.transform.position;
		this.gen_coin_rotation = this.object_for_first_position.transform.rotation;
		
		this.rcTouchRect = new Rect(Global.posx(100), Global.posy(100), Global.posx(100), Global.posy(50) );
	}
	
	
   public virtual void processMousePoint(Vector3 mouse_pos)
   {		
		if(this.g_scr_global.g_gamemode != GameMode.Playing)
			return;
		
		// Recorded for any input in Playing mode, whether or not a coin is made.
		Global.last_touch_time = Time.time;

		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		
		Vector3 scr_point = new Vector3(mouse_pos.x, mouse_pos.y, this.first_screen_position.z);
		Vector3 wld_point = Camera.main.ScreenToWorldPoint(scr_point);
		
		ray = Camera.main.ScreenPointToRay(mouse_pos);

		if(this.objectForTouch.transform.collider.bounds.IntersectRay (ray)) {
			if(Physics.Raycast(ray, out hit)) {				

				// When coins are available but dropable_count is zero, neither branch runs and no
				// coin is made.
				ScoreManager sm = this.scr_score_manager;

				//check avaiable_coin_count  > 0
				if(sm.available_coin_count == 0){
					Debug.Log("Cannot create coin as available coin count is 0");

					this.g_scr_global.g_scr_coinshopalert.last_touch_time = Time.time;

					this.g_scr_global.setGameMode(GameMode.CoinShopAlert);
				}
				else if(sm.dropable_count != 0) {

					Debug.DrawRay(ray.origin, hit.point - ray.origin);
					float forward;
	
					// generate coin
					
					forward = hit.point.z;
					// Spawn depth is capped at the spawn object's z: a hit at z 5 with spawn z 3
					// gives 3, while a hit at z 2 stays at 2.
					if(forward >= this.gen_coin_pos.z)
					{
						forward = this.gen_coin_pos.z;
					}
	
	
					/////////////////////
					// create coin
					/////////////////////
					GameObject coin = this.g_scr_global.g_scr_bonus_manager.createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1,
						new Vector3(wld_point.x, this.gen_coin_pos.y, forward), this.gen_coin_rotation );
					
					CoinAction coin_action = coin.GetComponent(typeof(CoinAction)) as CoinAction;
					coin_action.able_to_replace_with_bonus = true;
	
					this.g_scr_global.addCoin(coin);
	
					sm.IncreaseAvailableCoinCount(-1, true);
					sm.IncreaseDropableCount(-1);
					
					
					
					
					// SendMessage runs SetTouched(true) on the tap hint, hiding it and stopping
					// its blinking.
					this.g_scr_global.taphere.SendMessage("SetTouched", true);
					
				}
	
			}
		}

   }

    public virtual void Update()
    {
	
		// A click is handled first; otherwise the first touch is used, only in the frame it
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
				return;
			}
		}//if
    }

}
