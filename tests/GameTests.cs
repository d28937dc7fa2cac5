// One short test for each thing a player can do, through the example's scenes and commands, then the rules these rest on.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test and disposes it afterwards, so the Dispose check below
/// runs once per test; the tests run one at a time because they all share the static Engine,
/// PlayerPrefs and game statics.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>Starts afresh at the splash, sets preferences as an earlier run would have saved them, and loads the scene.</summary>
	static Host Open(string scene, Action prefs) {
		// Preferences are set after the splash is built and before the requested scene is loaded
		// and stepped, so that scene's scripts read them as already saved.
		var host = new Host("Splash");
		prefs();
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
		return host;
	}

	/// <summary>
	/// Throws a null reference when no active object has the name, because Find returns null then.
	/// </summary>
	static T Part<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	/// <summary>
	/// Looked up again on each use, so once the bear is destroyed this fails instead of returning a
	/// stale object.
	/// </summary>
	static AnimalBehavior Bear => Part<AnimalBehavior>("Bear");

	/// <summary>Turns the gun by the given degrees to the right of the bear and presses FIRE.</summary>
	static void FireAside(Host host, float degrees) {
		// Only the local yaw is set; the tests use 1.1 degrees to hit the bear's body and 20
		// degrees to miss it.
		GameObject.Find("FPSCamera").transform.localEulerAngles = new Vector3(0, degrees, 0);
		host.Run("click FIRE");
	}

	/// <summary>
	/// MonoBehaviour.Call logs each exception thrown inside a script method as a line starting with
	/// "exception", so any script failure during the test fails it here.
	/// </summary>
	public void Dispose() => Assert.DoesNotContain(Engine.Log, line => line.StartsWith("exception"));

	[Fact]
	public void Splash_TapGoesToMenuWithSavedSound() {
		var host = Open("Splash", () => PlayerPrefs.SetString("Sound", "FALSE"));
		Assert.Equal(0, AudioListener.volume);
		// The muted preference is applied while the splash starts, before any tap.
		Assert.Contains("== MainMenu", host.Run("tap 640 360"));
	}

	[Fact]
	public void MenuTitle_MoreAppsSoundPlayAndEscape() {
		var host = new Host("MainMenu");
		Assert.Contains("  open ", host.Run("click MORE APPS"));
		host.Run("click 2");
		// Two keys are checked: the string "Sound" and the int "sound", which is read with a
		// default of 1, so an unset value would count as sound on.
		Assert.Equal(("FALSE", 0, 0f), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetInt("sound", 1), AudioListener.volume));
		host.Run("click 0");
		Assert.Equal(("TRUE", 1, 1f), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetInt("sound", 1), AudioListener.volume));
		// Escape only reports a quit; the menu still answers the next click.
		Assert.Contains("  quit", host.Run("key Escape"));
		Assert.Contains("BACK", host.Run("click PLAY"));
	}

	[Fact]
	public void LevelPicker_OnlyUnlockedLevelsOpen() {
		var host = new Host("MainMenu");
		string picker = host.Run("click PLAY");
		Assert.Contains("] 1 at", picker);
		Assert.DoesNotContain("] 2 at", picker);
		// Splitting on the label text gives one more part than there are labels, so 5 parts means
		// 4 level-number labels.
		Assert.Equal(4, picker.Split("label n at").Length - 1);
		PlayerPrefs.SetString("UnlockedLevel2", "TRUE");
		// "wait 0" redraws the screen without advancing time, which shows the picker reads the
		// unlock preference while it is open.
		Assert.Contains("] 2 at", host.Run("wait 0"));
		Assert.Contains("PLAY", host.Run("click BACK"));
	}

	[Fact]
	public void GunPicker_WrapsLocksSelectsAndGrantsGun1AfterLevel4() {
		var host = new Host("MainMenu");
		host.Run("click PLAY");
		host.Run("click 1");
		// Gun1 is shown but offers no SELECT while level 4 is not unlocked.
		string locked = host.Run("click 1");
		Assert.True(GameObject.Find("Gun1").activeSelf);
		Assert.DoesNotContain("SELECT at", locked);
		host.Run("click 2");
		host.Run("click 2");
		Assert.True(GameObject.Find("Gun2").activeSelf);
		host.Run("click 1");
		Assert.Contains("== Loading1", host.Run("click SELECT"));
		// The SELECT that was accepted saved gun 0, so the locked Gun1 was never taken.
		Assert.Equal(0, PlayerPrefs.GetInt("Gun"));

		host = Open("MainMenu", () => PlayerPrefs.SetString("UnlockedLevel4", "TRUE"));
		host.Run("click PLAY");
		host.Run("click 1");
		host.Run("click 1");
		Assert.Contains("== Loading1", host.Run("click SELECT"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		host.Run("wait 2");
		// Two seconds at Loading1 reach the hunt, whose Gun component keeps the models in an
		// array; only the selected index is active.
		GameObject[] models = Part<Gun>("FPSCamera").guns;
		Assert.Equal((false, true, false), (models[0].activeSelf, models[1].activeSelf, models[2].activeSelf));
	}

	[Theory]
	[InlineData("2", "Loading2"), InlineData("3", "Loading3"), InlineData("4", "Loading4"), InlineData("5", "Loading5")]
	public void LevelPicker_OffsetsLoadEachLevelsLoadingScene(string level, string scene) {
		var host = Open("MainMenu", () => {
			// All later levels are unlocked so that each one can be picked.
			for (int i = 2; i <= 5; i++) PlayerPrefs.SetString("UnlockedLevel" + i, "TRUE");
		});
		host.Run("click PLAY");
		host.Run("click " + level);
		Assert.Contains("== " + scene, host.Run("click SELECT"));
	}

	[Fact]
	public void Loading_ShowsObjectiveThenTheHunt() {
		var host = Open("Loading3", () => PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE WILD BEARS"));
		string screen = host.Screen();
		Assert.Contains("label LOADING", screen);
		Assert.Contains("label HUNT DOWN THE WILD BEARS", screen);
		Assert.Contains("== Levels3", host.Run("wait 2"));
	}

	[Theory]
	[InlineData("NEXT", "Loading2"), InlineData("RESTART", "Loading1"), InlineData("MENU", "MainMenu")]
	public void HeadShot_BulletCameraKillsAndCompletesTheHunt(string button, string scene) {
		var host = new Host("Levels1");
		host.Run("click FIRE");
		// Firing straight ahead in Levels1 hits the head: shooting is blocked, animals stop, the
		// main camera is switched off and time slows.
		Assert.False(Gun.allowShoot);
		Assert.True(AnimalBehavior.stop);
		Assert.False(Part<Camera>("FPSCamera").enabled);
		Assert.True(Time.timeScale < 1);
		Assert.Contains("label HUNT COMPLETED", host.Run("wait 12"));
		Assert.Equal(5, Bear.state);
		Assert.False(Bear.myHead.enabled);
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel2"));
		Assert.Contains("== " + scene, host.Run("click " + button));
	}

	[Fact]
	public void BodyShot_CountsWhereBodyShotsAreAllowed() {
		var host = new Host("Levels1");
		FireAside(host, 1.1f);
		Assert.Contains("label HUNT COMPLETED", host.Run("wait 12"));
		// Levels1 starts with one target, so 0 means this body shot counted as a kill.
		Assert.Equal(0, GamePlayScript.targetNumber);
	}

	[Fact]
	public void ShotInDisallowedZone_Fails() {
		var host = new Host("Levels3");
		host.Run("click FIRE");
		string screen = host.Run("wait 12");
		Assert.Contains("label FAILED", screen);
		Assert.Contains("RESTART at", screen);
		// In Levels3 the same straight shot leaves the target count at 1 and the hunt fails.
		Assert.Equal(1, GamePlayScript.targetNumber);
		Assert.Contains("== MainMenu", host.Run("click MENU"));
	}

	[Fact]
	public void Miss_AlarmsTheBearWhichEscapesAndFailsTheHunt() {
		var host = new Host("Levels1");
		FireAside(host, 20);
		Assert.True(AnimalBehavior.gunFire);
		// The miss alarms the bear at once; two seconds later it runs with its run sound, and
		// after twelve it has left the scene.
		Assert.Equal(2, Bear.state);
		Assert.Contains("audio runActive", host.Run("wait 2"));
		Assert.Equal(3, Bear.state);
		Assert.Contains("label FAILED", host.Run("wait 12"));
		Assert.Null(GameObject.Find("Bear"));
	}

	[Fact]
	public void BearAttack_ChargingBearKillsThePlayer() {
		var host = new Host("Levels2");
		GameObject.Find("Bear").GetComponent<bearreached>().blood.SetActive(true);
		FireAside(host, 20);
		Assert.Contains("label FAILED", host.Run("wait 6"));
		// The bear reaching the player makes exactly one copy of the blood object and hides the
		// player.
		Assert.Single(Engine.Objects, g => g.name == "Blood(Clone)");
		Assert.True(bearreached.gameOver1);
		Assert.False(GameObject.Find("Bear").GetComponent<bearreached>().Player.activeSelf);
	}

	[Fact]
	public void HuntPause_ResumeKeepsMuteRestartAndMenu() {
		var host = Open("Levels1", () => PlayerPrefs.SetString("Sound", "FALSE"));
		string paused = host.Run("tap 1220 60");
		Assert.Contains("label GAME PAUSED", paused);
		Assert.DoesNotContain("FIRE", paused);
		Assert.Equal(0, Time.timeScale);
		host.Run("click RESUME");
		// Resuming restores time but keeps the muted volume from the saved preference.
		Assert.Equal((1f, 0f, false), (Time.timeScale, AudioListener.volume, GamePlayScript.pause));
		host.Run("tap 1220 60");
		Assert.Contains("== Loading1", host.Run("click RESTART"));
		host = new Host("Levels1");
		host.Run("tap 1220 60");
		Assert.Contains("== MainMenu", host.Run("click MENU"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Levels5_RunningBearShotCompletesTheGame() {
		var host = new Host("Levels5");
		// In Levels5 the bear starts in the same state the alarmed bear reaches after a miss.
		Assert.Equal(3, Bear.state);
		host.Run("click FIRE");
		string screen = host.Run("wait 12");
		Assert.Contains("label GAME COMPLETED", screen);
		Assert.DoesNotContain("NEXT", screen);
		Assert.Equal("TRUE", PlayerPrefs.GetString("GameCompleted"));
	}

	[Theory]
	[InlineData(true, true, "Body", 1), InlineData(false, true, "Body", 1), InlineData(false, true, "Head", 0)]
	[InlineData(true, false, "Head", 1), InlineData(true, false, "Body", 0), InlineData(false, false, "Head", 0)]
	public void KillCounting_FollowsTheHeadAndBodyRules(bool headShot, bool bodyShot, string shotPoint, int kills) {
		new Host("Levels1");
		Bear.headShot = headShot;
		Bear.bodyShot = bodyShot;
		Bear.health = 0;
		// GotHit is called directly, with the flags and health set beforehand, so no shot is
		// fired.
		Bear.GotHit(shotPoint + " Shot", shotPoint);
		// A kill counts only when the part hit has its flag set; for example headShot false,
		// bodyShot true and a head hit leave targetNumber at 1 - 0 = 1.
		Assert.Equal(1 - kills, GamePlayScript.targetNumber);
	}

	[Theory]
	[InlineData(6f, "TurnLeft", -1), InlineData(-6f, "TurnRight", 1)]
	public void Turning_BearTurnsTwentyDegreesASecondTowardItsWalkPoint(float x, string pose, int side) {
		var host = new Host("Levels1");
		// A walk point at x = 6 lies to one side and x = -6 to the other; each row gives the
		// expected turn pose and the sign that makes the yaw change positive.
		Bear.walkPoints[0].position = new Vector3(x, 0, 48);
		Bear.state = 1;
		float before = Bear.transform.localEulerAngles.y;
		host.Run("wait 1");
		// One second at twenty degrees per second, with some slack for frame steps.
		Assert.InRange((Bear.transform.localEulerAngles.y - before) * side, 19f, 22f);
		Assert.True(Bear.GetComponent<Animation>()[pose].normalizedTime > 0);
	}

	[Fact]
	public void Aiming_TiltTurnsTheGunAndCalibrateMakesItRest() {
		var host = new Host("Levels1");
		Transform aim = GameObject.Find("FPSCamera").transform;
		host.Run("tilt 0.5 0 0");
		host.Run("wait 1");
		float turned = aim.localEulerAngles.y;
		// A tilt of 0.5 held for one second turns the gun about fifteen degrees.
		Assert.InRange(turned, 14f, 17f);
		host.Run("click Calibrate");
		host.Run("wait 1");
		// After calibrating, the current tilt becomes the rest position, so the gun moves less
		// than a degree more.
		Assert.InRange(aim.localEulerAngles.y, turned, turned + 1);
	}

	[Fact]
	public void GunshipPause_EscapeStopsTimeAndResumes() {
		var host = new Host("gunshipbattlescene1");
		string paused = host.Run("key Escape");
		// The first Escape pauses time and audio and hides the radar; the second unpauses, and the
		// third pauses again before Resume is clicked.
		Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
		Assert.Contains("uibutton Resume", paused);
		Assert.DoesNotContain("radar", paused);
		Assert.Contains("texture radar", host.Run("key Escape"));
		host.Run("key Escape");
		host.Run("click Resume");
		Assert.Equal((1f, false), (Time.timeScale, Pause.paused));
		host.Run("key Escape");
		// Restart reloads the same gunship scene.
		Assert.Contains("load gunshipbattlescene1", host.Run("click Restart"));
		host.Run("key Escape");
		Assert.Contains("== MainMenu", host.Run("click Menu"));
	}

	[Fact]
	public void GunshipDialogs_GameOverHoldsAndMissionCompleteGoesNext() {
		var host = new Host("gunshipbattlescene3");
		Part<Pause>("Pause").GameOver();
		string over = host.Run("key Escape");
		Assert.Contains("uibutton Restart", over);
		Assert.DoesNotContain("PauseButton", over);
		// Once GameOver is shown, Escape keeps the game-over dialog, shows no pause button and
		// leaves time running.
		Assert.Equal(1, Time.timeScale);
		Part<Pause>("Pause").Missioncomplete();
		Assert.Contains("== gunshipbattlescene4", host.Run("click Next"));
	}

	[Fact]
	public void ChaseCamera_FollowsCyclesViewsAndRemovesItself() {
		var host = new Host("gunshipbattlescene1");
		Transform cam = GameObject.Find("Camera").transform, ship = GameObject.Find("Gunship").transform;
		// The ship is held still so the camera distances can be measured against a fixed point.
		ship.GetComponent<MoveForward>().enabled = false;
		host.Run("wait 1");
		// The chase view starts about fifteen units behind the ship.
		Assert.InRange(ship.position.z - cam.position.z, 14f, 16f);
		host.Run("key C");
		host.Run("wait 3");
		Assert.InRange(cam.position.y - ship.position.y, 3.5f, 4.5f);
		// This tap changes the view like the C key, giving the higher view checked next.
		host.Run("tap 1088 136");
		host.Run("wait 3");
		Assert.InRange(cam.position.y - ship.position.y, 9f, 10.5f);
		host.Run("key C");
		host.Run("wait 3");
		Assert.InRange(cam.position.y - ship.position.y, 0.5f, 1.5f);
		UnityEngine.Object.Destroy(ship.gameObject);
		host.Run("wait 0.1");
		// Destroying the ship also removes the chase camera within a tenth of a second.
		Assert.Null(GameObject.Find("Camera"));
	}

	[Fact]
	public void Crash_SoundAndDamageThenDestroyed() {
		var host = new Host("gunshipbattlescene1");
		Part<FlightOnHit>("Gunship").Damage = 40;
		Assert.Contains("audio crash", host.Run("wait 9"));
		// A damage of 40 leaving 60 HP means the ship starts with 100 HP.
		Assert.Equal(60, Part<DamageManager>("Gunship").HP);
		host = new Host("gunshipbattlescene1");
		Assert.Contains("audio crash", host.Run("wait 9"));
		// With its default crash damage the ship is destroyed.
		Assert.Null(GameObject.Find("Gunship"));
	}

	[Fact]
	public void SmallParts_SoundControllerScreenshotAndRotateCar() {
		Assert.Contains("audio music", new Host("MainMenu").Screen());
		var host = Open("MainMenu", () => PlayerPrefs.SetInt("sound", 0));
		Assert.DoesNotContain("audio music", host.Screen());
		host.Run("wait 1");
		// In the menu the gun model turns about three degrees in one second.
		Assert.InRange(GameObject.Find("Gun0").transform.localEulerAngles.y, 3f, 3.5f);
		host = new Host("Levels1");
		host.Run("key F");
		// Each F press takes a screenshot with a rising number, so the second press writes
		// Screenshot2.png.
		Assert.Contains("screenshot Screenshot2.png", host.Run("key F"));
	}

	[Fact]
	public void SmallParts_VelocityMinimizerTintAndFlight() {
		var host = new Host("gunshipbattlescene1");
		GameObject ship = GameObject.Find("Gunship");
		// The "off" message makes the body kinematic; within one second it is switched back on and
		// the speed of 30 is brought down to 1.
		ship.SendMessage("off");
		Assert.True(ship.GetComponent<Rigidbody>().isKinematic);
		ship.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
		host.Run("wait 1");
		// The ship then moves about ten units forward in that second, and the canopy is tinted to
		// an alpha of 0.3.
		Assert.Equal(1f, ship.GetComponent<Rigidbody>().velocity.magnitude, 3);
		Assert.False(ship.GetComponent<Rigidbody>().isKinematic);
		Assert.InRange(ship.transform.position.z, 10f, 11f);
		Assert.Equal(0.3f, Part<Renderer>("Canopy").material.color.a);
	}
}
