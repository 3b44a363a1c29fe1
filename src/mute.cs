/*
 * Toggles sound on and off when clicked, storing 1 or 0 under the "volume" preference and setting
 * the global listener volume to match. The same value indexes sprites, so sprites needs entries 0
 * and 1.
 */
using UnityEngine;

public class mute : MonoBehaviour {

	// Use this for initialization
	public int volume=0;
	public Sprite [] sprites;
	private SpriteRenderer spriteRenderer;
	public AudioListener listener;
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		volume=PlayerPrefs.GetInt("volume",1);
		// Writing back the value just read stores the default of 1 when no key existed.
		PlayerPrefs.SetInt("volume",volume);
		spriteRenderer.sprite=sprites[volume];
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
			Vector2 touchPosWorld=tk2dCamera.Instance.camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			if (collider2D.OverlapPoint(touchPosWorld)){
				volume=(volume==0)?1:0;
				PlayerPrefs.SetInt("volume",volume);
				spriteRenderer.sprite=sprites[volume];
				AudioListener.volume=volume;

			}
		}
	
	}
}
