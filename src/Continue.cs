/*
 * Hides every TextObj at start. When this object is visible and a click lands on its 2D collider,
 * it hides them again and calls Ball.Replay once, which does nothing while a round is still
 * playing.
 */
using UnityEngine;

public class Continue : MonoBehaviour {

	public SoccerBall Ball;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < TextObj.Length; i++)
			TextObj [i].renderer.enabled = false;
	}	
	public GameObject [] TextObj;

	// Update is called once per frame
	void Update () {
		if (renderer.enabled && Input.GetMouseButtonDown (0)) {
			Vector2 touchPosWorld=tk2dCamera.Instance.camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			if (collider2D.OverlapPoint(touchPosWorld))
			{
				
				for (int i = 0; i < TextObj.Length; i++)
					TextObj [i].renderer.enabled = false;
					Ball.Replay();
			}
		}
	}
}
