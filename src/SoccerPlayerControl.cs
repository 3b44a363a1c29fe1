/*
 * Drives one player sprite. A click on childObj's collider while the ball is in play makes the
 * player jump, and SoccerBall reads that through isJumping. Between jumps it shows a random
 * standing sprite every fps seconds, or the crying sprite after the round ends.
 */
using UnityEngine;

public class SoccerPlayerControl : MonoBehaviour {
	
	public Sprite [] standing;
	public Sprite [] jumping;
	public Sprite crying;
	public GameObject childObj;
	public float fps;
	public float delay;
	public SoccerBall ball;
	private float localTimer=0.0f;
	public bool isJumping=false;
	private int currFrame=0;
	private SpriteRenderer spriteRenderer;
	private int counter=0;
	public void jump()
	{
		counter=10;
		isJumping=true;
		Debug.Log("jump");
		rigidbody2D.AddForce(new Vector2(0,320));
		spriteRenderer.sprite=jumping[1];
		
	}

	// Use this for initialization
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		// Starting the timer at delay shifts when the first sprite change happens.
		localTimer= delay;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isJumping) {
			if(Input.GetMouseButtonDown(0))
			{
				Vector2 touchPosWorld=tk2dCamera.Instance.camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				if (childObj.collider2D.OverlapPoint(touchPosWorld) && ball.isPlaying)
				{
					jump();
				}
			}else if (localTimer > fps) {
				localTimer -= fps;
				if(!ball.isPlaying)
				{
					spriteRenderer.sprite = crying;
				}
				else
				{
					currFrame = Random.Range (0, standing.Length);
					spriteRenderer.sprite = standing [currFrame];
					// Gives a 1 in 20 chance per sprite change of a small hop, only while the
					// vertical speed is exactly zero.
					if(Random.Range(0,20)==0)
					{
							if(rigidbody2D.velocity.y==0f)
						{
						rigidbody2D.AddForce(new Vector2(0,80f));
						}
							
					}
				}
			}
		
			localTimer += Time.deltaTime;
		} else {
			// Landing is checked only after 10 frames, because the jump's upward speed may not
			// show yet. After that, a near-zero vertical speed ends the jump.
			if(counter>0)
				counter--;
			if(counter==0)
			{
				if(Mathf.Abs(rigidbody2D.velocity.y)<0.01)
				{
				spriteRenderer.sprite=jumping[0];
				isJumping=false;
				}
			}
		}
	}
}
