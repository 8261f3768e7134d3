// The start: the game's scene on the engine stand-in, with the contacts and presses of physics and player.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scripted run. The ball, ramps, terrain, timer and tutorial are built as the tests build
/// them. The loop then fires contacts at set times and prints the game state every half second.
/// After the loop, the settings buttons are pressed.
/// </summary>
class Program {
	/// <summary>
	/// Each new object is listed in the engine as it is built, so its script first gets Awake and
	/// Start in the next Engine.Frame.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }
	static void Main () {
		// A 1280 by 720 screen over a 960 by 720 design gives a width ratio of 1280/960 ≈ 1.33 and
		// a height ratio of 1; the background's x scale is printed after the loop.
		Screen.width = 1280;
		Screen.height = 720;
		Scaler scaler = Add<Scaler>("Background");
		scaler.edithorWidth = 960;
		scaler.edithorHeight = 720;
		Add<GoogleAnalytics>("GoogleAnalytics");
		Add<ShowRevmobAds>("RevmobAd");
		SnowBall ball = Add<SnowBall>("SnowBall");
		GameObject snowball = ball.gameObject;
		snowball.tag = "Player";
		Rigidbody body = snowball.AddComponent<Rigidbody>();
		snowball.AddComponent<Renderer>();
		snowball.AddComponent<GORKA>().enabled = false;
		ball.massLabel = Add<UILabel>("Mass");
		ball.coinsLabel = Add<UILabel>("Coins");
		ball.scaleTimer = 2;
		ball.scaleSpeed = 1;
		// The GameOver collider is a child of the ball. GameOverLogic reaches the ball through
		// that parent, and the triggers below are handed this collider.
		Collider contact = Add<GameOverLogic>("GameOver").gameObject.AddComponent<Collider>();
		contact.transform.parent = ball.transform;
		TramplinGorka bonus = Add<TramplinGorka>("TramplinGorka");
		bonus.control = Add<Control>("Control");
		bonus.gorka = new GameObject("Gorka");
		bonus.gorka.SetActive(false);
		ShowNextTerrain terrain = Add<ShowNextTerrain>("Terrain1");
		terrain.nextTerrain = new GameObject("Terrain2");
		terrain.nextTerrain.SetActive(false);
		Timer timer = Add<Timer>("Timer");
		UILabel countdown = timer.gameObject.AddComponent<UILabel>();
		timer.snowball = snowball;
		Tutorial tutorial = Add<Tutorial>("Tutorial");
		tutorial.items = Enumerable.Range(0, 6).Select(i => new GameObject("Hint").transform).ToArray();
		Animation hints = tutorial.gameObject.AddComponent<Animation>();
		hints["TutorialDown"].length = hints["TutorialUp"].length = 1;
		tutorial.cam = new GameObject("Camera");
		tutorial.cam.AddComponent<Animation>()["Intro"].length = 2;
		tutorial.cam.animation.Play("Intro");

		// This runs 64 frames of 0.25 s. Because 0.25 is exact in binary, Time.time lands exactly
		// on the whole seconds tested below, and % 0.5f prints every other frame.
		while (Time.time < 16) {
			Engine.Frame(0.25f);
			float t = Time.time;
			// A ramp at 3 s, the next terrain at 4, a crash at 10, the countdown at 11 and the
			// bonus stage at 15.
			if (t == 3)
				Add<TramplinFriction>("Tramplin").gameObject.SendMessage("OnTriggerEnter", contact);
			if (t == 4)
				terrain.gameObject.SendMessage("OnTriggerEnter", contact);
			if (t == 10)
				contact.gameObject.SendMessage("OnCollisionEnter");
			if (t == 11)
				timer.Animate();
			if (t == 15)
				bonus.gameObject.SendMessage("OnTriggerEnter", contact);
			if (t % 0.5f == 0)
				Console.WriteLine($"{t} s: speed {-body.velocity.z}, {ball.massLabel.text}, coins {ball.coinsLabel.text}, scale {snowball.transform.localScale.x:0.00}, ramps {GameTools.tramplinsCount}, "
					+ $"Terrain2 {terrain.nextTerrain.activeSelf}, game over {GameTools.gameOver}, countdown {(timer.gameObject.activeSelf ? countdown.text : "-")}, alpha {snowball.renderer.material.color.a}, "
					+ (tutorial ? $"hints hidden {tutorial.items.Count(item => !item.gameObject.activeSelf)}" : $"tutorial {GameTools.tutorial}") + $", SnowBall {ball.enabled}");
		}

		Console.WriteLine($"Background x scale {scaler.transform.localScale.x}; settings, logging the tutorial flag each frame:");
		Add<AudioSource>("MainAudio");
		SettingsButtons settings = Add<SettingsButtons>("Settings");
		// Each Sprite field gets a sprite named after that field, so the printed names tell which
		// field each icon shows.
		foreach (var icon in typeof(SettingsButtons).GetFields().Where(field => field.FieldType == typeof(Sprite)))
			icon.SetValue(settings, new Sprite { name = icon.Name });
		UI2DSprite[] icons = { settings.music = Add<UI2DSprite>("Music"), settings.sound = Add<UI2DSprite>("Sound"), settings.tutorial = Add<UI2DSprite>("Tutorial") };
		// The frame comes first so Start sets the icons before the first print. The second print
		// shows them after one press of each button.
		for (int press = 0; press < 2; press++) {
			Engine.Frame(0.25f);
			Console.WriteLine($"icons {string.Join(" ", icons.Select(icon => icon.sprite2D.name))}, MainAudio volume {GameObject.Find("MainAudio").audio.volume}");
			settings.Music();
			settings.Sound();
			settings.Tutorial();
		}
		// Back loads level 0, which destroys every object.
		settings.Back();
		Console.WriteLine($"Back: level {Application.loadedLevel} loaded");
	}
}
