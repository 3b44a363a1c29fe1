using UnityEngine;

public class MainMenu : MonoBehaviour {
	tk2dTextMesh textMesh;
	// Use this for initialization
	void Start () {
		textMesh=GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// Hidden buttons ignore taps.
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
						Vector2 touchPosWorld = tk2dCamera.Instance.camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
						if (collider2D.OverlapPoint (touchPosWorld)) {
								// Build index 0 is the first scene listed in the build settings.
								Application.LoadLevel (0);
						}
				}
	}
}
