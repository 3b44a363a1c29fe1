/*
 * Runs one round of keeping the ball in the air. While isStart is set, a touching player only
 * holds the ball up, until a jumping player kicks it off. After that, each jumping contact kicks
 * the ball and may score. When the ball falls below y -5, the best score is saved and reported,
 * the result is shown and isPlaying is cleared, which stops Update until Replay.
 */
using UnityEngine;

public class SoccerBall : MonoBehaviour {
	private const string LEADERBOARD_NAME = "Slams"; // change this for the name of your leader board;
	public tk2dTextMesh score;
	public tk2dTextMesh maxScore;
	public GameObject [] text;
	public tk2dCamera mCamera;
	public AudioListener listener;
	private float maxY;
	public tk2dTextMesh FinalScore;
	public bool isStart=true;
	public bool isPlaying=true;
	public GameObject ScoreBall;
	/// <summary>
	/// Frames that must pass after a scoring kick before another contact can score. Update counts
	/// countdown down only while playing.
	/// </summary>
	private int countdownMax=30;
	private int countdown=0;
	public Sprite [] ScoreBallSprites;
	public int scoreInt=0;
	public int maxScoreInt=0;
	public void Replay()
	{
		if (!isPlaying) {
			ScoreBall.renderer.enabled=false;
			FinalScore.renderer.enabled=false;
			rigidbody2D.velocity=new Vector2(0,0);
			// Random.Range with ints excludes the top value, so the ball restarts at x 0.75, 2.25,
			// 3.75 or 5.25, at y 10.
			transform.position=new Vector3(0.75f+ 1.5f*Random.Range(0,4),10f,0f);
			isStart=true;
			isPlaying=true;
			}

	}
	// Use this for initialization
	void Start () {
		int volume=PlayerPrefs.GetInt("volume",1);
		if(volume==0)
			listener.enabled=false;
		Debug.Log(mCamera.ScreenExtents.height);
		maxY=mCamera.ScreenExtents.height;
		transform.position=new Vector3(0.75f+ 1.5f*Random.Range(0,4),10f,0f);
		maxScoreInt=PlayerPrefs.GetInt("maxscore",0);
		maxScore.text=LanguageManager.Instance.GetTextValue("TopScore")+" - " + maxScoreInt.ToString();
		maxScore.Commit();
		foreach(GameObject item in text)
			item.renderer.enabled=false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<SoccerPlayerControl> () == null)
						return;
		SoccerPlayerControl soccer=other.gameObject.GetComponent<SoccerPlayerControl>();
		if (isStart) {
			if(soccer.isJumping)
			{
				audio.Play();
				// These are integer ranges: the sideways push runs from -30 to 29 and the upward
				// push from 15 to 29.
				rigidbody2D.AddForce(new Vector2(Random.Range(-30,30),Random.Range(15,30)));
				isStart=false;
			}
			else
			{
				// The player is not jumping yet, so the ball is stopped, lifted 0.1 and pushed up
				// gently. It rests on the player until the first jump.
				rigidbody2D.velocity=new Vector2(0,0);
				transform.position=new Vector2(transform.position.x,transform.position.y+0.1f);
				rigidbody2D.AddForce(new Vector2(0,30f));
			}
			return;
		}


		if (soccer.isJumping) {
			rigidbody2D.velocity=new Vector2(0,0);
			rigidbody2D.AddForce(new Vector2(Random.Range(-30,30),Random.Range(15,30)));
			// A contact still kicks the ball, but it adds no point within 30 frames of the last
			// one.
			if(countdown==0)
			{
				audio.Play();
						countdown=countdownMax;
						scoreInt++;
						score.text=scoreInt.ToString();
						if(scoreInt>maxScoreInt)
						{
						maxScoreInt=scoreInt;
						maxScore.text=LanguageManager.Instance.GetTextValue("TopScore")+" - " + maxScoreInt.ToString();
							maxScore.Commit();
						}
				score.Commit();
				}
		}
		
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<SoccerPlayerControl> () == null)
						return;
		SoccerPlayerControl soccer=other.gameObject.GetComponent<SoccerPlayerControl>();
		if (isStart) {

				
			rigidbody2D.velocity=new Vector2(0,0);
			transform.position=new Vector2(transform.position.x,transform.position.y+0.1f);
				rigidbody2D.AddForce(new Vector2(0,30f));
			return;
				}
		
		// While a jumping player stays in contact, the ball gets a smaller extra push on each stay
		// callback.
		if (soccer.isJumping) {
			rigidbody2D.AddForce(new Vector2(Random.Range(-20,20),Random.Range(10,20)));
		}
		
	}
	void OnScoreReported (bool success)
	{
	}
	void OnPlayerConnected() {
		Singletone<GooglePlayManager>.instance.submitScore (LEADERBOARD_NAME, maxScoreInt);
	}
	// Update is called once per frame
	void Update () {
	
		if (isPlaying) {
						if (countdown > 0)
								countdown--;
						if (transform.position.y < -5) {
								// Reporting needs an authenticated local user on both platforms.
								// On Android the Google Play connection must also be connected.
								if (Social.localUser.authenticated) {
										if (Application.platform == RuntimePlatform.IPhonePlayer) {
											Social.ReportScore (maxScoreInt, "Bumps", OnScoreReported);

						}else
						{
										if (Application.platform == RuntimePlatform.Android) {
							if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
							this.OnPlayerConnected();
							}
						}
						}

				}
				// The sprite choice reads scoreInt before it is reset below. For example, 60 picks
				// ScoreBallSprites[2], and 75 or more picks [3].
				if ( scoreInt <25)
					(ScoreBall.renderer as SpriteRenderer).sprite=ScoreBallSprites[0];
				else if (scoreInt < 50)
					(ScoreBall.renderer as SpriteRenderer).sprite=ScoreBallSprites[1];
				else if (scoreInt < 75)
					(ScoreBall.renderer as SpriteRenderer).sprite=ScoreBallSprites[2];
				else
					(ScoreBall.renderer as SpriteRenderer).sprite=ScoreBallSprites[3];
				
				
				PlayerPrefs.SetInt ("maxscore", maxScoreInt);
								rigidbody2D.velocity = new Vector2 (0, 0);
								transform.position = new Vector3 (-1000, -1000, 0f);
								FinalScore.text = scoreInt.ToString ();
								FinalScore.Commit ();
								scoreInt = 0;
								score.text = scoreInt.ToString ();
								score.Commit ();
								isPlaying = false;
								foreach (GameObject item in text)
										item.renderer.enabled = true;
						} else if (transform.position.y > maxY) {
								// Above the camera's height, upward speed is halved every frame,
								// so the ball slows but is not stopped.
								if (rigidbody2D.velocity.y > 0)
										rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, rigidbody2D.velocity.y / 2);
						}
		
				// The walls at x 0.5 and 5.5 flip the horizontal speed only when the ball moves
				// outward, so a ball still past a wall isn't flipped back and forth.
				if (transform.position.x < 0.5) {
						if (rigidbody2D.velocity.x < 0)
							rigidbody2D.velocity = new Vector2 (-rigidbody2D.velocity.x, rigidbody2D.velocity.y);

				}

				if (transform.position.x > 5.5) {
						if (rigidbody2D.velocity.x > 0)
							rigidbody2D.velocity = new Vector2 (-rigidbody2D.velocity.x, rigidbody2D.velocity.y);
					
				}

	
		}

	}
}
