/*
 * xUnit tests that run the game through Host and check labels, sprites, PlayerPrefs and printed
 * logs. Host, the stub engine's scene, Input, PlayerPrefs and Console are static, so tests run one
 * at a time, and the constructor, which xUnit runs before each test, points Console at a fresh
 * writer and resets the two stored values. Each test begins with Host.Start, whose Load removes
 * whatever the last test left.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test goes through the scenes as example/ builds them, with taps and contacts from its host.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The four objects Host puts in SoccerBall.text.
	/// </summary>
	static readonly string[] gameOver = { "Final Score", "Medal", "Continue", "Main Menu" };
	/// <summary>
	/// Debug.Log in the stub writes to Console, so the platform services' logs land here for
	/// Assert.Contains.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		PlayerPrefs.SetInt("volume", 1);
		PlayerPrefs.SetInt("maxscore", 0);
	}

	static string Shown(string name) => Host.Get<tk2dTextMesh>(name).shownText;
	static string SpriteOf(string name) => Host.Get<SpriteRenderer>(name).sprite.name;
	static bool Visible(string name) => GameObject.Find(name).renderer.enabled;

	static SoccerBall NewGame(RuntimePlatform platform = RuntimePlatform.Android)
	{
		Host.Start(platform);
		Host.Tap("New Game");
		return Host.Get<SoccerBall>("Ball");
	}

	static Vector2 Push(float x, float y, float velocityX, float velocityY)
	{
		GameObject ball = GameObject.Find("Ball");
		ball.transform.position = new Vector3(x, y, 0);
		ball.rigidbody2D.velocity = new Vector2(velocityX, velocityY);
		Host.Frame();
		return ball.rigidbody2D.velocity;
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Rate")]
	[InlineData(RuntimePlatform.WindowsWebPlayer, "Follow")]
	public void TheMenuOpensInEnglishWithTheStoredVolume(RuntimePlatform platform, string rate)
	{
		// The stub LanguageManager reads this culture's two-letter code, so en picks the English
		// texts.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		// Stored before Start, so the menu comes up muted.
		PlayerPrefs.SetInt("volume", 0);
		Host.Start(platform);
		Assert.Equal(new[] { "Bump the Ball", "New Game", "Scores", rate }, new[] { Shown("Title"), Shown("New Game"), Shown("Scores"), Shown("Rate") });
		Assert.Equal((0f, "sound off"), (AudioListener.volume, SpriteOf("Mute")));
	}

	[Fact]
	public void NewGameLoadsMainGame()
	{
		NewGame();
		Assert.Equal("MainGame", Application.loadedLevelName);
		Assert.Equal("Top Score - 0", Shown("Top Score"));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Scores", "Play Games leaderboards shown")]
	[InlineData(RuntimePlatform.IPhonePlayer, "Scores", "Leaderboard shown")]
	[InlineData(RuntimePlatform.Android, "Rate", "Open http://play.google.com/")]
	[InlineData(RuntimePlatform.IPhonePlayer, "Rate", "Open https://itunes.apple.com/")]
	public void ScoresShowsTheLeaderboardAndRateTheReviewPageOfThePlatform(RuntimePlatform platform, string button, string shown)
	{
		Host.Start(platform);
		Host.Tap(button);
		Assert.Contains(shown, output.ToString());
	}

	[Fact]
	public void MuteTogglesTheVolumeAndStoresIt()
	{
		Host.Start(RuntimePlatform.Android);
		Host.Tap("Mute");
		// Each GetInt default is the opposite of the expected value, so only a stored value
		// passes.
		Assert.Equal((0f, "sound off", 0), (AudioListener.volume, SpriteOf("Mute"), PlayerPrefs.GetInt("volume", 1)));
		Host.Tap("Mute");
		Assert.Equal((1f, "sound on", 1), (AudioListener.volume, SpriteOf("Mute"), PlayerPrefs.GetInt("volume", 0)));
	}

	[Fact]
	public void TheMainMenuButtonLoadsTheMenu()
	{
		NewGame();
		Host.Fall(-5);
		Host.Tap("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Bump the Ball", Shown("Title"));
	}

	[Fact]
	public void KicksWhileJumpingScoreOncePerCooldown()
	{
		PlayerPrefs.SetInt("maxscore", 1);
		NewGame();
		Host.Kick();
		Assert.Equal("0", Shown("Score"));
		GameObject player = Host.Kick();
		Assert.Equal(("1", "Top Score - 1"), (Shown("Score"), Shown("Top Score")));
		// A second tap and contact while this footballer is still in the air must not score again;
		// after Land the next kick does.
		Host.Tap(player.GetComponent<SoccerPlayerControl>().childObj.transform.position);
		Host.Contact(player);
		Assert.Equal("1", Shown("Score"));
		Host.Land(player);
		Host.Kick();
		Assert.Equal(("2", "Top Score - 2"), (Shown("Score"), Shown("Top Score")));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Play Games: score 1 submitted to Slams")]
	[InlineData(RuntimePlatform.IPhonePlayer, "Score 1 reported to Bumps")]
	public void AMissShowsTheFinalScoreAndReportsTheBest(RuntimePlatform platform, string report)
	{
		NewGame(platform);
		Host.Kick();
		Host.Kick();
		Host.Fall(-5);
		Assert.Equal(("1", "0", 1), (Shown("Final Score"), Shown("Score"), PlayerPrefs.GetInt("maxscore", 0)));
		Assert.All(gameOver, name => Assert.True(Visible(name)));
		Assert.Contains(report, output.ToString());
	}

	[Fact]
	public void TheBallIsTurnedBackAtTheWallsAndSlowedAboveTheTop()
	{
		NewGame();
		// At x 5.8 moving right the horizontal speed is reversed, at 0.2 moving left likewise, and
		// a ball at 5.8 already moving left keeps its speed.
		Assert.Equal(-3, Push(5.8f, 5, 3, 1).x);
		Assert.Equal(3, Push(0.2f, 5, -3, 1).x);
		Assert.Equal(-3, Push(5.8f, 5, -3, 1).x);
		// Above the top at y 10.5 an upward 8 is halved to 4, while a downward 8 is left alone.
		Assert.Equal(4, Push(3, 10.5f, 0, 8).y);
		Assert.Equal(-8, Push(3, 10.5f, 0, -8).y);
	}

	[Fact]
	public void AFootballerJumpsOnATapLandsAndCriesAfterAMiss()
	{
		NewGame();
		GameObject player = GameObject.Find("Player 1");
		Host.Tap("Tap Area 1");
		Assert.Equal((true, false, "jumping"), (player.GetComponent<SoccerPlayerControl>().isJumping, Host.Get<SoccerPlayerControl>("Player 2").isJumping, SpriteOf("Player 1")));
		Host.Land(player);
		Assert.Equal((false, "landed"), (player.GetComponent<SoccerPlayerControl>().isJumping, SpriteOf("Player 1")));
		Host.Fall(-5);
		// Fifteen frames after the miss, the footballer is expected to show the crying sprite.
		Host.Frames(15);
		Assert.Equal("crying", SpriteOf("Player 1"));
	}

	[Fact]
	public void ContinueHidesTheGameOverObjectsAndPutsTheBallBack()
	{
		SoccerBall ball = NewGame();
		Host.Fall(-5);
		Host.Tap("Continue");
		Assert.All(gameOver, name => Assert.False(Visible(name)));
		// Back at y 10, where MainGame places the ball.
		Assert.Equal((true, true, 10f), (ball.isPlaying, ball.isStart, ball.transform.position.y));
	}

	[Fact]
	public void TheFlagChangesSpriteOnItsTimer()
	{
		NewGame();
		// Fourteen frames are 0.28 s at the stub's fixed deltaTime of 0.02; two readings that far
		// apart must differ.
		Host.Frames(14);
		string first = SpriteOf("Flag");
		Host.Frames(14);
		Assert.NotEqual(first, SpriteOf("Flag"));
	}

	[Fact]
	public void TheMenuSpawnsItsBallWithAnUpwardPush()
	{
		Host.Start(RuntimePlatform.Android);
		Assert.Equal(0.2f, Host.Get<Rigidbody2D>("Ball(Clone)").velocity.y, 3);
	}

	[Theory]
	[InlineData(24, "medal 1")]
	[InlineData(25, "medal 2")]
	[InlineData(49, "medal 2")]
	[InlineData(50, "medal 3")]
	[InlineData(74, "medal 3")]
	[InlineData(75, "medal 4")]
	public void TheMedalFollowsTheScoreBands(int score, string medal)
	{
		// The score is set straight on SoccerBall before the miss; the rows pin each band edge at
		// 25, 50 and 75.
		NewGame().scoreInt = score;
		Host.Fall(-5);
		Assert.Equal(medal, SpriteOf("Medal"));
	}

	[Fact]
	public void TapsOutsideAButtonOrOnAHiddenOneDoNothing()
	{
		Host.Start(RuntimePlatform.Android);
		// (3, 6.5) is 0.5 above New Game at (3, 6), outside its half height of 0.4, and (5, 1.6)
		// is 0.6 above Mute at (5, 1), outside its half height of 0.5.
		Host.Tap(new Vector2(3, 6.5f));
		Host.Tap(new Vector2(5, 1.6f));
		Assert.Equal((0, 1f), (Application.loadedLevel, AudioListener.volume));
		Host.Tap("New Game");
		// Main Menu is hidden while a game runs, so this tap must leave the scene unchanged.
		Host.Tap("Main Menu");
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void TapsAreIgnoredMidJumpAndAfterAMiss()
	{
		NewGame();
		GameObject player = GameObject.Find("Player 1");
		Host.Tap("Tap Area 1");
		Host.Tap("Tap Area 1");
		// The second tap comes mid-jump and must leave the upward speed from the first, 6.4.
		Assert.Equal(6.4f, player.rigidbody2D.velocity.y, 3);
		Host.Land(player);
		Host.Fall(-5);
		Host.Tap("Tap Area 1");
		Assert.False(player.GetComponent<SoccerPlayerControl>().isJumping);
	}

	[Fact]
	public void NoPlayGamesSubmitWhileNotConnected()
	{
		NewGame();
		// A static field in the stub, so this holds for the rest of the game.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Host.Fall(-5);
		Assert.DoesNotContain("submitted", output.ToString());
	}

	[Fact]
	public void ASystemLanguageWithNoDataFallsBackToEnglish()
	{
		// The code de is expected to have no Localization file, so the title falls back to
		// English.
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		Host.Start(RuntimePlatform.Android);
		Assert.Equal("Bump the Ball", Shown("Title"));
	}
}
