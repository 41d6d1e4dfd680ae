/*
 * Animates one counting banner that slides from the top of the screen to its middle, holds for one
 * second, then destroys itself. When the hold ends, a count of two or more asks the bonus manager
 * for a random bonus and falls back to a random prize. EffectCameraScript is then told the banner
 * is gone, so the next coin starts a new banner.
 */
using UnityEngine;

[System.Serializable]
public class EffectAction : MonoBehaviour {
	public GameObject g_global;
	public Global g_scr_global;

	private GUITexture main_texture;
	public EffectCameraScript effectCameraScript;

	public Texture t_one_coin;
	public Texture t_double_coin;
	public Texture t_triple_coin;
	public Texture t_coin_attack;

	bool staying;
	float staying_start_time;

	int coin_count;

	void  Awake (){
		Transform t = transform.Find ("MainTexture");
		if (t != null) {
			GameObject o = t.gameObject;
			main_texture = o.guiTexture;
			// The banner starts with its y at the full screen height, and Update lowers it until
			// yMin reaches half the height.
			Global.SetTextureRect(main_texture, new Rect(Global.s_width - Global.posx(398), Global.s_height, Global.posx(398), Global.posx(256)));
		}
		coin_count = 1;
	}
	
	void  Start (){
		if (g_global != null)
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));
	}
	
	void  Update (){
		if (staying == true) {
			float c_t = Time.time;
			if(c_t >= staying_start_time + 1.0f){
				// coin_count is whatever updateTexture last received, so only a banner that
				// counted two or more coins earns the extra reward.
				if(coin_count >= 2){
					if(g_scr_global.g_scr_bonus_manager.generateRandomBonus() == false)
						g_scr_global.g_scr_bonus_manager.generateRandomPrize(true);
				}
				effectCameraScript.onCoinCountEffectDestroyed();
				Destroy (gameObject);
			}
		}
		else if(main_texture != null){
			Rect rect = Global.GetTextureRect(main_texture);
			float h = rect.yMin;
			if(h <= Global.s_height/2){
				staying = true;
				staying_start_time = Time.time;
			}
			else{
				// It moves at s_height / 1.5 per second, so the half-screen trip takes about 0.75
				// seconds at any resolution.
				rect.y = rect.y - Time.deltaTime * (Global.s_height / 1.5f);
				Global.SetTextureRect(main_texture, rect);
			}
		}
	}

	public void updateTexture(int _coin_count){
		if (main_texture == null)
			return;

		coin_count = _coin_count;

		Texture t = null;
		// Counts above three, as well as zero or negative counts, use the coin-attack texture; if
		// the chosen texture is null, the current one stays.
		switch (coin_count) {
		case 1:
			t = t_one_coin;
			break;
		case 2:
			t = t_double_coin;
			break;
		case 3:
			t = t_triple_coin;
			break;
		default:
			t = t_coin_attack;
			break;
		}

		if (t != null)
			main_texture.texture = t;
	}

}
