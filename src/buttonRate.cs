/*
 * When this visible button is clicked, it opens a rating or store page for the running platform
 * with Application.OpenURL. iPhone, Android, Windows standalone and Windows Phone 8 each get their
 * own link, and web player and NaCl builds open a social page instead. On any other platform the
 * click does nothing.
 */
using UnityEngine;

public class buttonRate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
						Vector2 touchPosWorld = tk2dCamera.Instance.camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
						if (collider2D.OverlapPoint (touchPosWorld)) {
				if (Application.platform == RuntimePlatform.IPhonePlayer)
						Application.OpenURL("https://itunes.apple.com/us/app/world-bump-cup/id846238666?ls=1&mt=8");
						else if (Application.platform == RuntimePlatform.Android)
						Application.OpenURL("http://play.google.com/store/apps/details?id=biz.miletix.worldcupbump");
						else if (Application.platform == RuntimePlatform.WindowsPlayer)
						Application.OpenURL("ms-windows-store:REVIEW?PFN=MY_PACKAGE_FAMILY_NAME=");

            else if (Application.platform == RuntimePlatform.WP8Player)
                Application.OpenURL("zune:reviewapp?appid=app[app ID]");

						else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.NaCl)
						Application.OpenURL("https://twitter.com/MiletixDesign");
				}
				}
	}
}
