/*
 * Blinks this object's renderer, toggling it once more than a second has passed since the last
 * toggle, until touched.
 */
using UnityEngine;

[System.Serializable]
public class TapHere : MonoBehaviour {
	public bool touched;
	public float starting_timer;


	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!touched){
			if(starting_timer + 1 < Time.time){
				this.gameObject.renderer.enabled = !this.gameObject.renderer.enabled;

				this.starting_timer = Time.time;
			}
		}
		
	}
	
	public virtual void SetTouched(bool t){
		this.touched = t;
		// True hides the renderer and stops the blinking; false restarts the one-second timer.
		if(this.touched == true)
			this.gameObject.renderer.enabled = false;
		else
			this.starting_timer = Time.time;
	}
}
