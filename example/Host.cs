/*
 * Plays the engine around the game's scripts. Start asks for scene 0 and Load builds it: it
 * removes every object, runs the builder chosen by Application.loadedLevel, then sends Start to
 * what exists. Each Frame sends Update to every object, drops the one-frame press and rebuilds the
 * scene if a script asked for a level meanwhile. Tap, Fall, Contact and Land stand in for touch,
 * gravity, trigger reports and landing, and Kick chains them into one bump of the ball.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: builds the build's two scenes in code, with the fields the inspector would set,
/// sends Start and Update, turns taps into Input and is the physics that reports the ball's contacts.
/// </summary>
public static class Host
{
	/// <summary>
	/// Indexed by Application.loadedLevel, so its order must match the names given to
	/// Application.levels in Start.
	/// </summary>
	static readonly Action[] scenes = { Menu, MainGame };

	public static void Start(RuntimePlatform platform)
	{
		Application.platform = platform;
		Application.levels = new[] { "Menu", "MainGame" };
		// With the stub camera's division by 100, a screen height of 1000 puts the top of the
		// screen, as tk2dCamera.ScreenExtents reports it, at world y 10, the height MainGame gives
		// the ball.
		Screen.height = 1000;
		Application.LoadLevel(0);
		// LoadLevel only records the request; Load does the building, here and after any frame in
		// which a script calls LoadLevel.
		Load();
	}

	static void Load()
	{
		foreach (GameObject item in Object.FindObjectsOfType<GameObject>())
			Object.Destroy(item);
		scenes[Application.loadedLevel]();
		// Cleared before Start is sent, so a LoadLevel made from a Start survives and is served
		// after the next Frame.
		Application.isLoadingLevel = false;
		// A fresh snapshot: objects that a Start creates, such as an instantiated copy, are not in
		// it and get no Start.
		foreach (GameObject item in Object.FindObjectsOfType<GameObject>())
			item.SendMessage("Start");
	}

	public static void Frame()
	{
		foreach (GameObject item in Object.FindObjectsOfType<GameObject>())
			item.SendMessage("Update");
		// Cleared only after every Update has run, so a tap reads as pressed for exactly one
		// frame.
		Input.mouseButtonDown = false;
		if (Application.isLoadingLevel)
			Load();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Frame();
	}

	public static void Tap(Vector2 point)
	{
		// Times 100 undoes the stub Camera.ScreenToWorldPoint's division: world (3, 6) becomes
		// screen (300, 600) and maps back to (3, 6).
		Input.mousePosition = new Vector3(point.x * 100, point.y * 100, 0);
		Input.mouseButtonDown = true;
		Frame();
	}

	public static void Tap(string name)
	{
		Tap(GameObject.Find(name).transform.position);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Lets the ball fly under gravity, a frame a physics step, until it comes down to the given height.
	/// </summary>
	public static void Fall(float y)
	{
		Rigidbody2D ball = Get<Rigidbody2D>("Ball");
		// Runs until the ball is no longer rising and is at or below y, so a ball moving up first
		// climbs; each step's Update may also change the velocity.
		while (ball.velocity.y > 0 || ball.transform.position.y > y)
		{
			// Velocity is updated before position; with the fixed 0.02 s step each pass takes
			// 0.1962 off the upward speed.
			ball.velocity += new Vector2(0, -9.81f) * Time.fixedDeltaTime;
			ball.transform.position = (Vector2)ball.transform.position + ball.velocity * Time.fixedDeltaTime;
			Frame();
		}
	}

	public static void Contact(GameObject player)
	{
		GameObject.Find("Ball").SendMessage("OnTriggerEnter2D", player.collider2D);
		GameObject.Find("Ball").SendMessage("OnTriggerStay2D", player.collider2D);
	}

	public static void Land(GameObject player)
	{
		// The stub Rigidbody2D has no gravity or ground, so a landing is made by zeroing the
		// footballer's velocity and giving the scripts ten frames to see it.
		player.rigidbody2D.velocity = new Vector2(0, 0);
		Frames(10);
	}

	/// <summary>
	/// The ball falls onto the footballer in its lane, he is tapped, jumps into it and lands.
	/// </summary>
	public static GameObject Kick()
	{
		Fall(2);
		// Inverts the lane centres x = 0.75 + 1.5i: a ball at x 3 gives 2.25 / 1.5 = 1.5, which
		// Math.Round takes to the even 2, so Player 3; the clamp keeps balls past either edge on
		// the outer footballers.
		int lane = Math.Clamp((int)Math.Round((GameObject.Find("Ball").transform.position.x - 0.75f) / 1.5f), 0, 3);
		GameObject player = GameObject.Find("Player " + (lane + 1));
		Contact(player);
		Tap(player.GetComponent<SoccerPlayerControl>().childObj.transform.position);
		Contact(player);
		Land(player);
		return player;
	}

	static GameObject Make(string name, float x, float y)
	{
		GameObject item = new GameObject(name);
		item.transform.position = new Vector3(x, y, 0);
		return item;
	}

	static void Box(GameObject item, float width, float height)
	{
		item.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	static tk2dTextMesh Text(string name, float x, float y, string text = "")
	{
		GameObject item = Make(name, x, y);
		item.AddComponent<Renderer>();
		tk2dTextMesh mesh = item.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		mesh.Commit();
		return mesh;
	}

	static T Button<T>(string name, float x, float y) where T : MonoBehaviour, new()
	{
		GameObject item = Text(name, x, y, name).gameObject;
		Box(item, 2, 0.8f);
		return item.AddComponent<T>();
	}

	static SpriteRenderer Picture(string name, float x, float y)
	{
		return Make(name, x, y).AddComponent<SpriteRenderer>();
	}

	static Sprite[] Sprites(params string[] names)
	{
		return Array.ConvertAll(names, name => new Sprite { name = name });
	}

	static GameObject Camera()
	{
		GameObject camera = Make("Camera", 3, 5);
		camera.AddComponent<Camera>();
		camera.AddComponent<tk2dCamera>();
		return camera;
	}

	static void Menu()
	{
		Camera();
		LoadingScript loading = Make("Loading", 0, 0).AddComponent<LoadingScript>();
		loading.Title = Text("Title", 3, 8);
		loading.NewGame = Button<NewGameButtonScript>("New Game", 3, 6).GetComponent<tk2dTextMesh>();
		loading.Score = Button<ScoreButtonScript>("Scores", 3, 5).GetComponent<tk2dTextMesh>();
		loading.Rate = Button<buttonRate>("Rate", 3, 4).GetComponent<tk2dTextMesh>();
		GameObject sound = Picture("Mute", 5, 1).gameObject;
		Box(sound, 1, 1);
		sound.AddComponent<mute>().sprites = Sprites("sound off", "sound on");
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody2D>();
		Make("Spawner", 0, 0).AddComponent<tempscript>().ballPrefab = ball;
	}

	static void MainGame()
	{
		GameObject camera = Camera();
		SoccerBall ball = Picture("Ball", 3, 10).gameObject.AddComponent<SoccerBall>();
		Box(ball.gameObject, 0.5f, 0.5f);
		// With the stub AddForce dividing by mass, a force F changes the ball's velocity by F ×
		// 0.02 / 0.1 = 0.2F.
		ball.gameObject.AddComponent<Rigidbody2D>().mass = 0.1f;
		ball.gameObject.AddComponent<AudioSource>();
		ball.mCamera = camera.GetComponent<tk2dCamera>();
		ball.listener = camera.AddComponent<AudioListener>();
		ball.score = Text("Score", 1, 9.5f, "0");
		ball.maxScore = Text("Top Score", 4, 9.5f);
		ball.FinalScore = Text("Final Score", 3, 7);
		ball.ScoreBall = Picture("Medal", 3, 6).gameObject;
		ball.ScoreBallSprites = Sprites("medal 1", "medal 2", "medal 3", "medal 4");
		Continue replay = Button<Continue>("Continue", 3, 4.5f);
		GameObject menu = Button<MainMenu>("Main Menu", 3, 3.5f).gameObject;
		replay.Ball = ball;
		replay.TextObj = new[] { replay.gameObject, menu };
		ball.text = new[] { ball.FinalScore.gameObject, ball.ScoreBall, replay.gameObject, menu };
		for (int i = 0; i < 4; i++)
		{
			// Centres 0.75, 2.25, 3.75 and 5.25 with 1.5-wide boxes tile x 0 to 6 without gaps,
			// and Kick's lane formula inverts them.
			float x = 0.75f + 1.5f * i;
			SpriteRenderer body = Picture("Player " + (i + 1), x, 1);
			Box(body.gameObject, 1.5f, 1.5f);
			body.gameObject.AddComponent<Rigidbody2D>();
			SoccerPlayerControl player = body.gameObject.AddComponent<SoccerPlayerControl>();
			player.standing = Sprites("standing 1", "standing 2");
			player.jumping = Sprites("landed", "jumping");
			player.crying = new Sprite { name = "crying" };
			player.childObj = Make("Tap Area " + (i + 1), x, 1.5f);
			Box(player.childObj, 1.5f, 3);
			player.fps = 0.2f;
			player.delay = 0.05f * i;
			player.ball = ball;
		}
		Picture("Flag", 5, 8.5f).gameObject.AddComponent<Flags>().Flag = Sprites("flag 1", "flag 2", "flag 3");
	}
}
