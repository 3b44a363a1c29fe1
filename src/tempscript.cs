using UnityEngine;

public class tempscript : MonoBehaviour {
	public GameObject ballPrefab;
	public GameObject background;

	// Use this for initialization
	void Start () {
		GameObject ball;
		ball = Instantiate(ballPrefab) as GameObject;
		
		// Prefab needs a Rigidbody2D; this force is applied only once.
		ball.rigidbody2D.AddForce(new Vector2(0,10));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
