/*
 * Shows a pop-up for a collected prize. Start places the main texture as a zero-size rect centred
 * horizontally, moves the particle system to the matching world point, lays out the button and the
 * full-screen background, and spawns the prize model from the bonus manager as a child. Update
 * then grows the main texture about its centre until its width reaches texture_width, holds it for
 * three seconds, reports to effectCameraScript and destroys the object. prize_type and
 * prize_subtype must be set before Start, because both the spawned model and the texture chosen by
 * refreshTexture depend on them.
 */
using UnityEngine;

[System.Serializable]
public class PrizeCollectEffect : MonoBehaviour
{
    
    public GameObject g_global;
    
    public Global g_scr_global;
    
    public GUITexture main_texture;
    
    public ParticleSystem main_particle;
    
    public Camera effectCamera;
    
    public GUITexture texture_button;
    
    public EffectCameraScript effectCameraScript;
    
    /// <summary>
    /// Target size of the main texture. Update grows the rect until its width reaches texture_width
    /// and keeps the height in the ratio texture_height / texture_width.
    /// </summary>
    private float texture_width;
    
    private float texture_height;
    
    public Texture texture_prize1;
    
    public Texture texture_prize2;
    
    public Texture texture_prize3;
    
    public Texture texture_prize4;
    
    public Texture texture_prize5;
    
    public Texture texture_prize6;
    
    public Texture texture_prize7;
    
    public Texture texture_prize8;
    
    public Texture texture_prize9;
    
    public Texture texture_prize10;
    
    public Texture texture_mac;
    
    public PrizeType prize_type;
    
    public PrizeSubType prize_subtype;
    
    public Texture t_prize_texture;
    
    /// <summary>
    /// Seconds spent at full size; it only advances once the width has reached texture_width.
    /// </summary>
    private float stay_counter;
    
    public PrizeCollectEffect() {
        this.texture_width = Global.posx(541);
        this.texture_height = Global.posx(152);
    }
    
    public virtual void Start() {
        if((g_global != null)) {
            this.g_scr_global = g_global.GetComponent<Global>();
        }
        Transform t1 = transform.Find("MainTexture");
        Transform t2 = transform.Find("MainParticle");
        Transform t3 = transform.Find("HeresFreeGame");
        Transform t4 = transform.Find("PrizeCollect_bg");
        if((t2 != null)) {
            this.main_particle = t2.gameObject.particleSystem;
        }
        if((t1 != null)) {
            GameObject go1 = t1.gameObject;
            this.main_texture = go1.guiTexture;
            // The rect starts with zero size, so the growth in Update expands it outward from this
            // point.
            Rect rc1 = new Rect((Global.s_width / 2), Global.posy(400), Global.posx(0), Global.posy(0));
            Global.SetTextureRect(this.main_texture, rc1);
            // The particle goes to the world point one unit in front of effectCamera at the rect's
            // centre. The screen y is s_height minus the rect's centre y, which turns the rect's
            // top-down y into the bottom-up y that ScreenToWorldPoint takes.
            Vector3 v1 = effectCamera.ScreenToWorldPoint(new Vector3((rc1.x + (rc1.width / 2)), (Global.s_height - (rc1.y + (rc1.height / 2))), 1));
            this.main_particle.transform.position = v1;
            if((t3 != null)) {
                GUITexture texture = t3.gameObject.guiTexture;
                this.texture_button = texture;
                // On OSX or in the paid version, the button shows texture_mac in a rect 88 high,
                // and the texture is loaded from Resources only if it is not already assigned.
                // Otherwise the button keeps its own texture in a rect 171 high.
                if((Global.IsOSX() || Global.IsPaidVersion())) {
                    Resources.UnloadUnusedAssets();
                    if((this.texture_mac == null)) {
                        this.texture_mac = ((Texture)(Resources.Load("mac_collect_them")));
                    }
                    texture.texture = this.texture_mac;
                    Global.SetTextureRect(texture, new Rect((Global.s_width / 2) - Global.posx(290), Global.posy(700), Global.posx(578), Global.posx(88)));
                }
                else {
                    Global.SetTextureRect(texture, new Rect((Global.s_width / 2) - Global.posx(290), Global.posy(700), Global.posx(580), Global.posx(171)));
                }
            }
            if((t4 != null)) {
                GUITexture texture = t4.gameObject.guiTexture;
                Global.SetTextureRect(texture, new Rect(0, 0, Global.s_width, Global.s_height));
            }
            // g_scr_global is only set above when g_global was assigned.
            BonusManager bm = this.g_scr_global.g_scr_bonus_manager;
            GameObject prize = bm.createCoin(CoinType.CoinPrize, this.prize_type, this.prize_subtype, new Vector3(0, 0, 0), Quaternion.identity);
            if((prize != null)) {
                prize.transform.parent = this.gameObject.transform;
                // The spawned prize is made display-only: its particle is turned off, removal of
                // its rigidbody and collider is requested by message, and it is moved to the
                // EffectParticleCamera layer and scaled by 8.
                prize.SendMessage("enableParticle", false);
                prize.SendMessage("removeRigidAndCollider", null);
                prize.layer = LayerMask.NameToLayer("EffectParticleCamera");
                prize.transform.localScale = new Vector3(8, 8, 8);
                // A screen point at the horizontal centre, posy(850) and 100 units deep, is
                // converted to world space with the global effect camera rather than effectCamera.
                Vector3 v = new Vector3((Global.s_width / 2), Global.posy(850), 100);
                Vector3 worldpos = this.g_scr_global.g_camera_effect.ScreenToWorldPoint(v);
                prize.transform.position = worldpos;
            }
        }
        this.refreshTexture();
    }
    
    public virtual void OnDestroy() {
        // The button's reference to its texture is dropped before Resources is asked to unload
        // assets that nothing references.
        this.texture_button.texture = null;
        Resources.UnloadUnusedAssets();
    }
    
    public virtual void Update() {
        if((this.main_texture != null)) {
            Rect rc = Global.GetTextureRect(this.main_texture);
            if((rc.width >= this.texture_width)) {
                this.stay_counter += Time.deltaTime;
                // stay_counter adds up the frame times, so the popup stays three seconds.
                if((this.stay_counter > 3.0f)) {
                    this.effectCameraScript.OnPrizeEffectDestroyed(this.gameObject);
                    GameObject.Destroy(this.gameObject);
                }
                return;
            }
            // Width grows by half of texture_width per second, and height grows in proportion. For
            // example, at 60 fps with texture_width 541, each frame adds about 4.5 to the width.
            float incx = (Time.deltaTime * (this.texture_width / 2));
            float incy = ((incx * this.texture_height) / this.texture_width);
            // Moving xMin and xMax by half the increment each keeps the rect centred while it
            // widens.
            rc.xMin -= (incx / 2);
            rc.xMax += (incx / 2);
            rc.yMin -= (incy / 2);
            rc.yMax += (incy / 2);
            Global.SetTextureRect(this.main_texture, rc);
        }
    }
    
    public virtual void refreshTexture() {
        // The field name is built from prize_type: int value 0 gives texture_prize1. The value
        // must therefore be 0..9 to match one of the ten public texture fields that are read by
        // reflection.
        string str_texture = ("texture_prize" + ((int)this.prize_type + 1).ToString());
        Texture texture = (Texture)(this.GetType().GetField(str_texture).GetValue(this));
        this.main_texture.texture = texture;
    }
}
