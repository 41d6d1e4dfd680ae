/*
 * Drives a sale pop-up shown through a camera. OnEnable loads its four textures from Resources and
 * lays them out, and OnDisable clears them and unloads unused assets, so the images are held only
 * while the component is enabled. Update forwards a left-click, or the first touch in its Began
 * phase, to processMousePoint. That method switches Global's game mode to Playing for the close
 * button or to CoinShop for the get-coins button.
 */
using UnityEngine;

[System.Serializable]
public class SaleInfoCamera : MonoBehaviour
{
    
    public GameObject g_global;
    
    public Global g_scr_global;
    
    public GUITexture texture_bg;
    
    public GUITexture texture_sale_bg;
    
    public GUITexture texture_close;
    
    public GUITexture texture_getcoins;
    
    public SaleInfoCamera() {
    }
    
    public virtual void Start() {
        // The global object is looked up by name here, which overwrites any g_global assigned
        // beforehand.
        g_global = GameObject.Find(Global.object_name);
        if((g_global != null)) {
            this.g_scr_global = g_global.GetComponent<Global>();
        }
    }
    
    public virtual void OnEnable() {
        Debug.Log("MYLOG : SaleInfo OnEnable");
        texture_bg.texture = ((Texture2D)(Resources.Load("saleinfo/bg_mask")));
        texture_sale_bg.texture = ((Texture2D)(Resources.Load("saleinfo/Bg_sale")));
        texture_close.texture = ((Texture2D)(Resources.Load("saleinfo/Bt_exit")));
        texture_getcoins.texture = ((Texture2D)(Resources.Load("saleinfo/Bt_getcoins")));
        Global.SetTextureRect(this.texture_bg, new Rect(0, 0, Global.s_width, Global.s_height));
        // The panel rect anchors the buttons. Close sits posx(160) in from the panel's right edge
        // and posx(22) below its top; get-coins sits posx(126) from the left edge and posx(144)
        // above the bottom.
        Rect rc_bg = new Rect(Global.posx(100), Global.posx(183), Global.posx(600), Global.posx(680));
        Global.SetTextureRect(this.texture_sale_bg, rc_bg);
        Global.SetTextureRect(this.texture_close, new Rect((rc_bg.right - Global.posx(160)), (rc_bg.top + Global.posx(22)), Global.posx(111), Global.posx(101)));
        Global.SetTextureRect(this.texture_getcoins, new Rect((rc_bg.left + Global.posx(126)), ((rc_bg.top + rc_bg.height) - Global.posx(144)), Global.posx(306), Global.posx(112)));
    }
    
    public virtual void OnDisable() {
        Debug.Log("MYLOG : SaleInfo OnDisable");
        if((this.texture_bg != null)) {
            this.texture_bg.texture = null;
        }
        if((this.texture_sale_bg != null)) {
            this.texture_sale_bg.texture = null;
        }
        if((this.texture_close != null)) {
            this.texture_close.texture = null;
        }
        if((this.texture_getcoins != null)) {
            this.texture_getcoins.texture = null;
        }
        Resources.UnloadUnusedAssets();
    }
    
    public virtual void processMousePoint(Vector3 mouse_pos) {
        Debug.Log(((("MYLOG : saleinfo camera enable = " + this.gameObject.camera.enabled) + ", active = ") + gameObject.active));
        // Input is ignored unless both the camera and its GameObject are active, so the pop-up
        // does not react while hidden.
        if((this.gameObject.camera.enabled == false) || gameObject.active == false) {
            return;
        }
        // The point is converted to view space once and then tested against each button's rect.
        Vector2 pos1 = global::Global.ScreenPointToView(mouse_pos);
        if(global::Global.TextureContainsViewPoint(this.texture_close, pos1)) {
            this.g_scr_global.setGameMode(GameMode.Playing);
        }
        if(global::Global.TextureContainsViewPoint(this.texture_getcoins, pos1)) {
            this.g_scr_global.setGameMode(GameMode.CoinShop);
        }
    }
    
    public virtual void Update() {
        if(Input.GetMouseButtonDown(0)) {
            Vector3 pos = Input.mousePosition;
            this.processMousePoint(pos);
        }
        else {
            // On touch devices only the first touch counts, and only in its Began phase; Ended and
            // Canceled do nothing.
            if((Input.touches.Length > 0)) {
                Touch touch = Input.touches[0];
                TouchPhase phase = touch.phase;
                if((phase == TouchPhase.Began)) {
                    this.processMousePoint(touch.position);
                }
                else if(((phase == TouchPhase.Ended) || (phase == TouchPhase.Canceled))) {
                    return;
                }
            }
        }
    }
}
