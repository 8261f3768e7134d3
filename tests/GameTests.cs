using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests () {
		Application.LoadLevel(0);
		// Other GameTools flags outlive each test, so the tests that rely on them set them.
		GameTools.gameOver = false;
	}
	static T Add<T> (string name = "") where T : Component, new() { return new GameObject(name).AddComponent<T>(); }
	/// <summary>
	/// Steps ceil(seconds / 0.25) frames: Play(1) runs 4 and Play(1.75) runs 7.
	/// </summary>
	static void Play (float seconds) { for (float t = 0; t < seconds; t += 0.25f) Engine.Frame(0.25f); }

	static SnowBall Ball () {
		SnowBall ball = Add<SnowBall>("ball");
		ball.gameObject.tag = "Player";
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<Renderer>();
		ball.gameObject.AddComponent<GORKA>().enabled = false;
		ball.massLabel = Add<UILabel>();
		ball.coinsLabel = Add<UILabel>();
		ball.scaleTimer = ball.scaleSpeed = 1;
		Collider gameOver = Add<Collider>();
		gameOver.gameObject.AddComponent<GameOverLogic>();
		gameOver.transform.parent = ball.transform;
		return ball;
	}

	[Fact]
	public void ScalerFitsTheScreen () {
		Screen.width = 1600;
		Screen.height = 600;
		Scaler plain = Add<Scaler>(), background = Add<Scaler>();
		background.background = true;
		foreach (Scaler scaler in new[] { plain, background }) {
			scaler.edithorWidth = 800;
			scaler.edithorHeight = 600;
			scaler.transform.position = new Vector3(1, 1, 3);
		}
		Engine.Frame(0.25f);
		Assert.Equal(new Vector3(2, 2, 1), plain.transform.localScale);
		Assert.Equal(new Vector3(2, 1, 1), background.transform.localScale);
		Assert.Equal(new Vector3(2, 2, 3), plain.transform.position);
		Assert.Equal(new Vector3(2, 1), new Vector3(Scaler.scaleX, Scaler.scaleY));
		Assert.False(plain.enabled);
	}

	[Fact]
	public void SettingsButtonsToggleFlagsAndIcons () {
		AudioSource mainAudio = Add<AudioSource>("MainAudio");
		SettingsButtons buttons = Add<SettingsButtons>();
		Sprite on = buttons.music_on = buttons.sound_on = buttons.tutorial_on = new Sprite();
		UI2DSprite[] icons = { buttons.music = Add<UI2DSprite>(), buttons.sound = Add<UI2DSprite>(), buttons.tutorial = Add<UI2DSprite>() };
		GameTools.music = GameTools.sound = GameTools.tutorial = true;
		Engine.Frame(0.25f);
		Assert.All(icons, icon => Assert.Same(on, icon.sprite2D));
		buttons.Music();
		buttons.Sound();
		buttons.Tutorial();
		Assert.All(icons, icon => Assert.Null(icon.sprite2D));
		Assert.False(GameTools.music || GameTools.sound || GameTools.tutorial);
		Assert.Equal(0, mainAudio.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		buttons.Tutorial();
		Assert.Same(on, buttons.tutorial.sprite2D);
		Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
		// This is set to -1 so the next assert passes only if Back loads level 0.
		Application.loadedLevel = -1;
		buttons.Back();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ShowNextTerrainActivatesTheNextPiece () {
		ShowNextTerrain terrain = Add<ShowNextTerrain>();
		terrain.nextTerrain = new GameObject("next");
		terrain.nextTerrain.SetActive(false);
		// A collider with no parent or tag shows the next piece, with no frame passing.
		terrain.gameObject.SendMessage("OnTriggerEnter", Add<Collider>());
		Assert.True(terrain.nextTerrain.activeSelf);
	}

	[Fact]
	public void ShowRevmobAdsShowsOneAdOnWaking () {
		// Output is captured over two frames; exactly one line may start with RevMob, so the ad is
		// shown once, not once per frame.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Add<ShowRevmobAds>();
		Play(0.5f);
		Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("RevMob"));
	}

	[Fact]
	public void SnowBallSpeedsUpGrowsAndShowsItsMass () {
		SnowBall ball = Ball();
		Rigidbody body = ball.rigidbody;
		// After eight frames from rest, a speed of -20 and a scale just under 2 are expected.
		Play(2);
		Assert.Equal(-20, body.velocity.z);
		Assert.InRange(ball.transform.localScale.x, 1.9f, 2);
		// A speed past -90 and a scale of 10.5 test the limits: 2 s later the speed is expected at
		// -90 and the scale unchanged.
		body.velocity = new Vector3(0, 0, -100);
		ball.transform.localScale = new Vector3(10.5f, 1, 1);
		Play(2);
		Assert.Equal(-90, body.velocity.z);
		Assert.Equal(10.5f, ball.transform.localScale.x);
		// At game over nothing speeds up or grows, yet both labels are still expected to refresh.
		GameTools.gameOver = true;
		GameTools.coins = 7;
		body.velocity = new Vector3();
		ball.transform.localScale = Vector3.one;
		ball.transform.position = new Vector3(0, 0, -100);
		Play(2);
		Assert.Equal(0, body.velocity.z);
		Assert.Equal(1, ball.transform.localScale.x);
		Assert.Equal("3 KG", ball.massLabel.text);
		Assert.Equal("7", ball.coinsLabel.text);
	}

	[Fact]
	public void GameOverThenCountdownAndGracePeriod () {
		SnowBall ball = Ball();
		Collider gameOver = ball.GetComponentInChildren<Collider>();
		Timer timer = Add<Timer>();
		UILabel label = timer.gameObject.AddComponent<UILabel>();
		timer.snowball = ball.gameObject;
		// One second of play gives the ball a velocity for GameOverLogic to save in
		// Timer.velocity.
		Play(1);
		Vector3 velocity = ball.rigidbody.velocity;
		gameOver.gameObject.SendMessage("OnCollisionEnter");
		Assert.True(GameTools.gameOver);
		Assert.Equal(RigidbodyConstraints.FreezeAll, ball.rigidbody.constraints);
		Assert.False(ball.renderer.enabled);
		// Zeroed so that the later check proves Timer restores the saved velocity.
		ball.rigidbody.velocity = new Vector3();
		timer.Animate();
		// The countdown steps every 0.5 s. After 1.5 s play resumes at the saved speed with x
		// frozen, and the timer is hidden.
		foreach (string count in new[] { "3", "2", "1" }) {
			Assert.Equal(count, label.text);
			Play(0.5f);
		}
		Assert.Equal(velocity, ball.rigidbody.velocity);
		Assert.Equal(RigidbodyConstraints.FreezePositionX, ball.rigidbody.constraints);
		Assert.False(GameTools.gameOver);
		Assert.False(timer.gameObject.activeSelf);
		// Grace period: 1.75 s after play resumes, the ball is half transparent and its game-over
		// collider is off; 0.5 s later both are back.
		Play(1.75f);
		Assert.Equal(0.5f, ball.renderer.material.color.a);
		Assert.False(gameOver.enabled);
		Play(0.5f);
		Assert.Equal(1, ball.renderer.material.color.a);
		Assert.True(gameOver.enabled);
	}

	[Fact]
	public void TramplinFrictionCountsTheRampAndSetsTheSpeed () {
		SnowBall ball = Ball();
		// The ramp count is static and outlives each test, so it is saved first.
		int count = GameTools.tramplinsCount;
		Add<TramplinFriction>().gameObject.SendMessage("OnTriggerEnter", ball.GetComponentInChildren<Collider>());
		Assert.Equal(count + 1, GameTools.tramplinsCount);
		Assert.Equal(-60, ball.rigidbody.velocity.z);
	}

	[Fact]
	public void TramplinGorkaStartsTheBonusStageForThePlayerOnly () {
		SnowBall ball = Ball();
		TramplinGorka stage = Add<TramplinGorka>();
		stage.control = Add<Control>();
		stage.gorka = new GameObject("gorka");
		stage.gorka.SetActive(false);
		Collider rock = Add<Collider>();
		rock.transform.parent = new GameObject("rock").transform;
		stage.gameObject.SendMessage("OnTriggerEnter", rock);
		Assert.False(stage.gorka.activeSelf);
		ball.rigidbody.velocity = new Vector3(0, 0, -50);
		stage.gameObject.SendMessage("OnTriggerEnter", ball.GetComponentInChildren<Collider>());
		Assert.Equal(-10, ball.rigidbody.velocity.z, 3);
		Assert.True(ball.GetComponent<GORKA>().enabled);
		Assert.False(ball.enabled);
		Assert.False(stage.control.enabled);
		Assert.True(stage.gorka.activeSelf);
		Assert.False(stage.gameObject.activeSelf);
	}

	/// <summary>
	/// The intro plays one second from creation, each hint animation lasts one second, and six
	/// hints are made.
	/// </summary>
	static Tutorial NewTutorial () {
		Tutorial tutorial = Add<Tutorial>();
		tutorial.cam = new GameObject("cam");
		Animation intro = tutorial.cam.AddComponent<Animation>();
		intro["Intro"].length = 1;
		intro.Play("Intro");
		Animation hints = tutorial.gameObject.AddComponent<Animation>();
		hints["TutorialDown"].length = hints["TutorialUp"].length = 1;
		tutorial.items = new Transform[6];
		for (int i = 0; i < 6; i++)
			tutorial.items[i] = new GameObject("hint").transform;
		return tutorial;
	}

	[Fact]
	public void TutorialGoesWhenOffOrAtGameOver () {
		GameTools.tutorial = false;
		Tutorial off = NewTutorial();
		Engine.Frame(0.25f);
		Assert.False(off);
		GameTools.tutorial = true;
		Tutorial started = NewTutorial();
		Play(1);
		GameTools.gameOver = true;
		Engine.Frame(0.25f);
		Assert.False(started);
	}

	[Theory]
	[InlineData(false, new[] { 5, 1 }, new[] { 2, 3 })]
	[InlineData(true, new[] { 1, 1 }, new[] { 1, 2 })]
	public void TutorialHidesItsHintsInTurnThenIsDone (bool swipe, int[] waits, int[] hidden) {
		GameTools.tutorial = true;
		// Swipe is static, so each case sets it.
		Tutorial.swipe = swipe;
		Tutorial tutorial = NewTutorial();
		// Three frames end at 0.75 s, inside the one-second intro, so the tutorial has not
		// started; the fourth frame reaches the intro's end.
		Play(0.75f);
		Assert.False(tutorial.started);
		Engine.Frame(0.25f);
		for (int step = 0; step < waits.Length; step++) {
			Play(waits[step]);
			Assert.Equal(hidden[step], tutorial.items.Count(item => !item.gameObject.activeSelf));
		}
		Assert.True(tutorial);
		// One second after the last step the tutorial is gone and stored as done.
		Play(1);
		Assert.False(tutorial);
		Assert.False(GameTools.tutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
	}
}
