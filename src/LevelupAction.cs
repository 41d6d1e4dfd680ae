/*
 * Shows a level-up banner. It starts as a zero-size rect centred horizontally at posy(300) and
 * grows to the size computed in the constructor. Once it reaches full width it holds for two
 * seconds, then notifies effectCameraScript and destroys its own GameObject. Start also moves the
 * child particle system to the banner's centre.
 */
using UnityEngine;

[System.Serializable]
public class LevelupAction : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public GUITexture	main_texture;
	public ParticleSystem main_particle;

	public Camera		effectCamera;
	public EffectCameraScript effectCameraScript;

	public Texture		t_levelup_texture;

	private float texture_width;
	private float texture_height;
	private float stay_counter;

	public LevelupAction()
	{
		texture_width = Global.posx(526);
		texture_height = Global.posy(178);
	}

	// Use this for initialization
	public virtual void Start () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		Transform	maintex = transform.Find( "MainTexture" );
		Transform	mainparticle = transform.Find( "MainParticle" );
		if ( mainparticle != null )
			main_particle = mainparticle.gameObject.particleSystem;

		if ( maintex != null )
		{
			GameObject	gmaintex = maintex.gameObject;
			main_texture = gmaintex.guiTexture;
			Rect		rect = new Rect(Global.s_width/2, Global.posy(300), Global.posx(0), Global.posy(0));
			Global.SetTextureRect( main_texture, rect );

			// GUI rects count y from the top but screen points count from the bottom, so the
			// centre's y is flipped with s_height. A z of 1 places the point one unit in front of
			// effectCamera.
			Vector3 v = effectCamera.ScreenToWorldPoint(new Vector3(rect.x+rect.width/2, Global.s_height-(rect.y+rect.height/2), 1));
			main_particle.transform.position = v;
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		if ( main_texture != null ) {
			Rect rect = Global.GetTextureRect(main_texture);
			if ( rect.width >= texture_width ) {
				stay_counter += Time.deltaTime;
				// stay_counter adds up the frame times, so the banner stays two seconds.
				if ( stay_counter > 2.0f ) {
					effectCameraScript.onLevelupEffectDestroyed(this.gameObject);
					Destroy(this.gameObject);
				}
			}
			else {
				// Width grows by half of texture_width per second, so reaching full size takes
				// about two seconds. Height grows in proportion to keep the aspect ratio, and each
				// edge moves by half the step so the banner stays centred.
				float dw = Time.deltaTime * texture_width / 2;
				float dh = (dw) * texture_height / texture_width;
				rect.xMin -= dw/2;
				rect.xMax += dw/2;
				rect.yMin -= dh/2;
				rect.yMax += dh/2;
				Global.SetTextureRect(main_texture, rect);
			}
		}
	}

	public virtual void updateTexture( int type )
	{
	}
}
