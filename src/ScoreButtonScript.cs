/*
 * Opens the leaderboard screen when this visible button is clicked: Android uses the Google Play
 * manager, and other platforms use Unity's Social API. Start authenticates the local user first
 * and ignores the result.
 */
using UnityEngine;

public class ScoreButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate(OnGameCenterInit);

	}


	void OnGameCenterInit (bool success)
	{
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
			Vector2 touchPosWorld = tk2dCamera.Instance.camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
				if (collider2D.OverlapPoint (touchPosWorld)) {
				if (Application.platform == RuntimePlatform.Android)
						Singletone<GooglePlayManager>.instance.showLeaderBoardsUI ();
				else
						Social.ShowLeaderboardUI ();
				}
		}
	}
}
