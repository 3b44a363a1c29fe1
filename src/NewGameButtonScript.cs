using UnityEngine;

public class NewGameButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
						Vector2 touchPosWorld = tk2dCamera.Instance.camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
						if (collider2D.OverlapPoint (touchPosWorld)) {
								// This loads by name, so a scene named exactly "MainGame" must be
								// in the build.
								Application.LoadLevel ("MainGame");
						}
				}
	}
}
