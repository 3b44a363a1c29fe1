/*
 * Runs one scripted session through Host and prints the state after each step: the menu buttons
 * are tapped, a game starts, four kicks land, the ball is pushed past the right wall and above the
 * top, then two misses frame a Continue, and Main Menu ends it.
 */
using System;
using System.Linq;
using UnityEngine;

// The first argument must name a RuntimePlatform exactly; Enum.Parse throws on any other name.
Host.Start(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android);
Show("The menu opens");
Host.Tap("Mute");
Show("Mute tapped");
Host.Tap("Rate");
Show("Rate tapped");
Host.Tap("Scores");
Show("Scores tapped");
Host.Tap("New Game");
Show("New Game tapped");
for (int kick = 1; kick <= 4; kick++)
	Show("Kick " + kick + " by " + Host.Kick().name);
GameObject ball = GameObject.Find("Ball");
// The stub has no physics, so position and velocity are set by hand and one Frame lets the scripts
// respond.
ball.transform.position = new Vector3(5.8f, 5, 0);
ball.rigidbody2D.velocity = new Vector2(3, 1);
Host.Frame();
Show("The ball is pushed out past the right wall");
ball.transform.position = new Vector3(3, 10.5f, 0);
ball.rigidbody2D.velocity = new Vector2(0, 8);
Host.Frame();
Show("The ball is pushed above the top of the screen, moving up");
Host.Fall(-5);
Show("The ball falls below y -5");
Host.Frames(20);
Show("20 frames later");
Host.Tap("Continue");
Show("Continue tapped");
Host.Fall(-5);
Show("The ball falls below y -5 again");
Host.Tap("Main Menu");
Show("Main menu tapped");

static void Show(string step)
{
	Console.WriteLine("== " + step + " [scene " + Application.loadedLevelName + "]");
	// Scene 0 is the menu, where the MainGame objects read below do not exist and Find would
	// return null.
	if (Application.loadedLevel == 0)
	{
		Console.WriteLine("   labels " + Texts("Title", "New Game", "Scores", "Rate"));
		Console.WriteLine("   volume " + AudioListener.volume + ", mute button " + Picture("Mute") + ", spawned ball velocity " + Host.Get<Rigidbody2D>("Ball(Clone)").velocity);
		return;
	}
	GameObject ball = GameObject.Find("Ball");
	Console.WriteLine("   score " + Texts("Score", "Top Score", "Final Score") + " | medal " + Picture("Medal") + " | listener " + (Host.Get<AudioListener>("Camera").enabled ? "on" : "off"));
	Console.WriteLine("   footballers " + string.Join(", ", Enumerable.Range(1, 4).Select(i => Picture("Player " + i))) + " | flag " + Picture("Flag"));
	Console.WriteLine("   game over shows [" + string.Join(", ", ball.GetComponent<SoccerBall>().text.Where(item => item.renderer.enabled).Select(item => item.name)) + "]");
	Console.WriteLine("   ball at " + (Vector2)ball.transform.position + ", velocity " + ball.rigidbody2D.velocity);
}

static string Texts(params string[] names)
{
	// A hidden label prints as (name hidden); otherwise the text its last Commit showed.
	return string.Join(" | ", names.Select(name => GameObject.Find(name).renderer.enabled ? Host.Get<tk2dTextMesh>(name).shownText : "(" + name + " hidden)"));
}

static string Picture(string name)
{
	return GameObject.Find(name).renderer.enabled ? Host.Get<SpriteRenderer>(name).sprite?.name ?? "-" : "(hidden)";
}
