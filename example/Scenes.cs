// The example's scenes, built in code the way Unity would load them: the game's own classes with
// placeholder textures and clips.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code. BuildOrder pairs a scene name with the method that creates its
/// objects, and Engine loads a scene by its index in that list, so this order is what
/// LoadLevel(int) and loadedLevel refer to.
/// </summary>
public static class Scenes {
	public static List<(string name, Action build)> BuildOrder() {
		// The indices run Splash 0, MainMenu 1, Loading1 2, Levels1 3 and so on up to Levels5 11,
		// then gunshipbattlescene1 to 4 at 12 to 15. LoadingScript loads loadedLevel + 1, so
		// Loading3 at 6 leads to Levels3 at 7.
		var order = new List<(string, Action)> { ("Splash", Splash), ("MainMenu", MainMenu) };
		for (int level = 1; level <= 5; level++) {
			// This makes a fresh copy on each pass because the lambda captures it. A for loop
			// shares one level variable across passes, so capturing level would make every Levels
			// scene call Hunt(6).
			int n = level;
			order.Add(("Loading" + n, Loading));
			order.Add(("Levels" + n, () => Hunt(n)));
		}
		for (int n = 1; n <= 4; n++) order.Add(("gunshipbattlescene" + n, Gunship));
		return order;
	}

	/// <summary>
	/// A placeholder carries only a name. GUI.DrawTexture records that name, so the name is what
	/// the host's screen prints for a texture.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent when one is
	/// given. With no parent the object is a root, and Engine.Load wakes roots after the build.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The host's click command looks a UI button up by its object's name among active objects
	/// only, so the name given here is the command's argument.
	/// </summary>
	static void UIButton(string name, GameObject parent, Action onClick) =>
		Obj(name, 0, 0, 0, parent).AddComponent<Button>().onClick.AddListener(onClick);

	static void Music() {
		var music = new GameObject("Music");
		music.AddComponent<AudioSource>().clip = Clip("music");
		music.AddComponent<soundController>();
	}

	static void Splash() {
		var g = new GameObject("Splash");
		g.AddComponent<AudioSource>();
		var tap = g.AddComponent<TapToContinue>();
		tap.tapBG = Tex("splashBG");
		tap.click = Clip("click");
	}

	static void MainMenu() {
		var g = new GameObject("MainMenu");
		g.AddComponent<AudioSource>();
		var menu = g.AddComponent<MainMenuScript>();
		menu.screenBG = Tex("menuBG");
		menu.clickFX = Clip("click");
		menu.backFX = Clip("back");
		menu.guns = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			menu.guns[i] = Obj("Gun" + i, 0, 0, 5);
			menu.guns[i].AddComponent<RotateCar>();
		}
		Music();
	}

	static void Loading() => new GameObject("Loading").AddComponent<LoadingScript>().loadingBG = Tex("loadingBG");

	/// <summary>The bear flees to a FinalPoint in 1 and 3, charges the player in 2 and 4, and is already running in 5;
	/// in 3 and 4 only a body shot counts.</summary>
	static void Hunt(int level) {
		var control = new GameObject("GamePlayControl");
		var play = control.AddComponent<GamePlayScript>();
		control.AddComponent<AudioSource>().clip = Clip("forest");
		play.animalsToKill = 1;
		play.blackBG = Tex("blackBG");
		play.runActiveFX = Clip("runActive");
		play.levelClearFX = Clip("levelClear");
		play.gameOverFX = Clip("gameOver");
		play.pauseButtonT = Obj("PauseButton", 0, 0, 0, control).AddComponent<GUITexture>();
		play.pauseButtonT.texture = Tex("pause");
		// pixelInset counts from the bottom-left. On the 1280 by 720 screen the host prints this
		// as 1180,20 (720 - 620 - 80) with size 80x80, in the top-right corner.
		play.pauseButtonT.pixelInset = new Rect(1180, 620, 80, 80);

		var player = new GameObject("Player");
		var fps = Obj("FPSCamera", 0, 1, 0, player);
		fps.AddComponent<Camera>();
		var gun = fps.AddComponent<Gun>();
		fps.AddComponent<AccelerometerCalibrator>();
		fps.AddComponent<takeScreenshot>();
		// Gun.Start keeps active only the rifle whose index equals the saved Gun preference. That
		// preference is 0 when unset.
		gun.guns = new[] { Obj("Rifle0", 0.3f, -0.3f, 0.5f, fps), Obj("Rifle1", 0.3f, -0.3f, 0.5f, fps), Obj("Rifle2", 0.3f, -0.3f, 0.5f, fps) };
		Obj("GunView", 0, 1, 0, player).AddComponent<Camera>();

		var canvas = new GameObject("Canvas");
		UIButton("Calibrate", canvas, AccelerometerCalibrator.Calliberate);
		var shotText = Obj("ShotText", 0, 0, 0, canvas);
		shotText.AddComponent<Text>();
		shotText.SetActive(false);

		var blood = new GameObject("Blood");
		blood.SetActive(false);
		var bullet = new GameObject("Bullet");
		bullet.AddComponent<AudioSource>();
		bullet.AddComponent<MoveForward>();
		var flight = bullet.AddComponent<SniperBulletACam>();
		flight.myCam = Obj("BulletCam", 0, 0.5f, -2, bullet);
		flight.myCam.AddComponent<Camera>();
		flight.bloodEffect = blood;
		flight.hitFX = Clip("hit");
		// The template stays inactive, so it is left out of Engine.Objects and its behaviours
		// never run. Gun.Fire clones it for each hit.
		bullet.SetActive(false);
		gun.bullet = bullet;

		var bear = Obj("Bear", 0, 0, 40);
		// Euler(0, 180, 0) turns forward (0,0,1) into (0,0,-1), so the bear at z 40 faces the
		// player at the origin.
		bear.transform.rotation = Quaternion.Euler(0, 180, 0);
		bear.AddComponent<NavMeshAgent>().speed = 2;
		var anim = bear.AddComponent<Animation>();
		foreach (var (clip, length) in new[] { ("Idle", 3f), ("Walk", 1.2f), ("Look", 2f), ("Run", 0.8f), ("Hit", 1f), ("Death", 2f), ("RunDeath", 2f), ("TurnLeft", 1.5f), ("TurnRight", 1.5f), ("4LegsBiteAttack", 1f) })
			anim.Add(clip, length);
		bear.AddComponent<AudioSource>();
		var animal = bear.AddComponent<AnimalBehavior>();
		animal.cryFX = Clip("cry");
		animal.dieFX = Clip("die");
		animal.fallFX = Clip("fall");
		animal.idlePose = new[] { "Idle" };
		animal.walkPose = new[] { "Walk" };
		animal.lookPose = new[] { "Look" };
		animal.runPose = new[] { "Run" };
		animal.deathPose = new[] { "Death", "RunDeath" };
		animal.shotPose = new[] { "Hit" };
		animal.turnLeftPose = new[] { "TurnLeft" };
		animal.turnRightPose = new[] { "TurnRight" };
		animal.runDeathPose = new[] { "RunDeath" };
		// Gun.Fire counts only hits on colliders tagged Head or Body. It then reads AnimalBehavior
		// from hit.transform.root, which is why both colliders are children of the bear.
		animal.myHead = Obj("Head", 0, 1, 1.5f, bear).AddComponent<SphereCollider>();
		animal.myHead.tag = "Head";
		animal.myBody = Obj("Body", 0, 1, 0, bear).AddComponent<CapsuleCollider>();
		animal.myBody.tag = "Body";
		animal.myBody.radius = 1;
		animal.canvas = canvas;
		animal.shotText = shotText;
		animal.shotTextPoints = new[] { Obj("ShotTextPoint", 0, 0, 0, canvas).transform };
		animal.walkPoints = new[] { Obj("WalkPoint1", 6, 0, 48).transform, Obj("WalkPoint2", -6, 0, 44).transform };
		animal.runningSpeed = 8;
		animal.thisIsTarget = true;
		animal.headShot = level != 3 && level != 4;
		// In levels 2 and 4 the only run point is at z 3, next to the player. Otherwise the bear
		// runs to z 80 and then to a FinalPoint at z 130, beyond where it started.
		if (level == 2 || level == 4)
			animal.runningPoints = new[] { Obj("RunPoint", 0, 0, 3).transform };
		else {
			var escape = Obj("FinalPoint", 0, 0, 130);
			escape.AddComponent<FinalPoint>();
			animal.runningPoints = new[] { Obj("RunPoint", 0, 0, 80).transform, escape.transform };
		}
		// This runs during the build, while Engine.Load holds Wake back, so the call comes before
		// the bear's Awake and Start.
		if (level == 5) animal.DirectRunState();
		var reach = bear.AddComponent<bearreached>();
		reach.Player = player;
		reach.blood = blood;
	}

	static void Gunship() {
		// The Rigidbody makes this the collider that Engine.Collide tests against colliders on
		// other roots. With radii 3 and 20, the ship and the building touch once their centres are
		// within 23 units, and each then gets OnCollisionEnter once until they part.
		var ship = new GameObject("Gunship") { tag = "Player" };
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<SphereCollider>().radius = 3;
		ship.AddComponent<FlightOnHit>().SoundOnHit = new[] { Clip("crash") };
		ship.AddComponent<DamageManager>();
		ship.AddComponent<velocityMinimizer>();
		ship.AddComponent<MoveForward>();
		ship.AddComponent<RadarSystem>().radarT = Tex("radar");
		var canopy = Obj("Canopy", 0, 1, 1, ship);
		canopy.AddComponent<Renderer>();
		canopy.AddComponent<Test>();
		var building = Obj("Building", 0, 0, 100);
		building.tag = "Scene";
		building.AddComponent<SphereCollider>().radius = 20;

		var cam = Obj("Camera", 0, 2, -15);
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollowBB>().camButtonT = Tex("camButton");
		Music();

		var g = new GameObject("Pause");
		var pause = g.AddComponent<Pause>();
		pause.click = Clip("click");
		pause.TopBar = Obj("TopBar", 0, 0, 0, g);
		UIButton("PauseButton", pause.TopBar, pause.pause);
		pause.PauseMenu = Obj("PauseMenu", 0, 0, 0, g);
		UIButton("Resume", pause.PauseMenu, pause.Resume);
		UIButton("Menu", pause.PauseMenu, pause.Menu);
		UIButton("Restart", pause.PauseMenu, pause.Restart);
		pause.GameOverDialog = Obj("GameOverDialog", 0, 0, 0, g);
		UIButton("Restart", pause.GameOverDialog, pause.Restart);
		UIButton("Menu", pause.GameOverDialog, pause.Menu);
		pause.MissionCompdialog = Obj("MissionCompdialog", 0, 0, 0, g);
		UIButton("Next", pause.MissionCompdialog, pause.next);
		UIButton("Menu", pause.MissionCompdialog, pause.Menu);
		// The click command searches only active objects, so the duplicate Restart and Menu
		// buttons are told apart by which dialog is showing. Hiding all three dialogs leaves
		// PauseButton as the only UI button.
		pause.PauseMenu.SetActive(false);
		pause.GameOverDialog.SetActive(false);
		pause.MissionCompdialog.SetActive(false);
	}
}
