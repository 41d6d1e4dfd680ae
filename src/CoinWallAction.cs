/*
 * Raises a wall 3.5 units and lowers it again at 3 units per second. After reaching the top it
 * holds there for Global.param_coinwall_stay_time and then lowers itself. moveToTop and
 * moveToBottom start a move and play the matching sound, and Update carries the move out frame by
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class CoinWallAction : MonoBehaviour {

	public GameObject g_global;
	public Global g_scr_global;

	public Vector3 bottom_position;
	public Vector3 top_position;
	private bool moving;
	private bool moving_to_top;
	private float staying_start_time;
	private bool staying;

	void  Start (){
		if (g_global != null)
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));

		// Both end points come from the position at Start, so the wall is expected to begin in its
		// lowered place.
		bottom_position = transform.position;
		top_position = bottom_position;
		top_position.y = top_position.y + 3.5f;
	}
	
	void  Update (){
		if (moving == true) {
			if(moving_to_top == true){
				Vector3 pos = transform.position;
				pos.y = pos.y + Time.deltaTime * 3;
				transform.position = pos;
				// Reaching the top ends the move and starts the stay timer that the branch below
				// checks while the wall is idle.
				if(transform.position.y >= top_position.y){
					moving_to_top = false;
					moving = false;
					staying_start_time = Time.time;
					staying = true;
				}
			}
			else{
				Vector3 pos = transform.position;
				pos.y = pos.y - Time.deltaTime * 3;
				transform.position = pos;
				if(transform.position.y <= bottom_position.y){
					pos = transform.position;
					pos.y = bottom_position.y;
					transform.position = pos;
					moving = false;
				}
			}
		}
		else if(staying == true){
			float c_t = Time.time;
			if(c_t >= staying_start_time + Global.param_coinwall_stay_time){
				staying = false;
				moveToBottom();
			}
		}
	}

	public void moveToTop()
	{
		// Calls made while a move is running are dropped rather than queued.
		if (moving)
			return;

		moving = true;
		moving_to_top = true;

		g_scr_global.PlayEffect(SoundType.Sound_OpenWall, this.gameObject.transform.position);
	}

	public void moveToBottom()
	{
		if (moving)
			return;

		moving = true;
		moving_to_top = false;

		g_scr_global.PlayEffect(SoundType.Sound_CloseWall, this.gameObject.transform.position);
	}

}
