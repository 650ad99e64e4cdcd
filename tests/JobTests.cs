/*
 * Each test drives the game the way a player would, using text commands through Program.Command,
 * then reads the scene back by hierarchy path and object counts. The constructor resets the static
 * input and time state and reloads level 1, so every test starts from a fresh game scene. Console
 * output is captured into a writer, so the tests can check logged messages. The menu test and the
 * CapsLock test call Program.Begin again themselves to switch or reload the level partway through.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//One test a job of shared/jobs.md, through the host's own levels and commands, then the rules the jobs rest on
public class JobTests {
	/// <summary>
	/// Holds everything the game writes to Console during one test, so asserts can search it.
	/// </summary>
	StringWriter log = new StringWriter();

	public JobTests(){
		Console.SetOut(log);
		// Time.timeScale is static and the losing test leaves it at 0, so it has to be reset or
		// later tests would freeze.
		Time.timeScale = 1;
		Input.axes.Clear();
		Input.mousePosition = new Vector3(0, 0, 0);
		// Level 1 is the game level, the one the menu test expects to be loaded after Play is
		// clicked.
		Program.Begin(1);
	}

	/// <summary>
	/// Commands run in the given order, so a frames command only sees the input set by the commands
	/// before it.
	/// </summary>
	static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

	/// <summary>
	/// The path names a child under its parent, as in Player/Shield.
	/// </summary>
	static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();
	/// <summary>
	/// Matches whole names exactly, so renaming an object removes it from this count.
	/// </summary>
	static int Count(string name) => Engine.objects.Count(thing => thing.name == name);

	[Fact]
	public void MenuButtonHighlightsAndLoadsTheGame(){
		Program.Begin(0);
		// Hovering turns the Play button green, moving away turns it cyan, and a click while it is
		// green loads level 1 with the ship in it.
		Run("mouse 400 300", "frames 1");
		Assert.Equal(Color.green, Get<Renderer>("Menu/Play").material.color);
		Run("mouse 10 10", "frames 1");
		Assert.Equal(Color.cyan, Get<Renderer>("Menu/Play").material.color);
		Run("mouse 400 300", "frames 1", "click", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void ThrustRunsTheEnginesAndTheDampenersStopOnceSlow(){
		Run("axis Vertical 1", "frames 5");
		Assert.True(Get<ParticleSystem>("Player/LeftEngine").enableEmission);
		Assert.False(Get<ParticleSystem>("Player/LeftDampener").enableEmission);
		// The aiming test expects 3.6 of speed from one frame of thrust, so five frames give 5 ×
		// 3.6 = 18.
		Assert.Equal(18, Get<Rigidbody>("Player").velocity.magnitude, 3);
		Run("axis Vertical 0", "frames 1");
		Assert.False(Get<ParticleSystem>("Player/RightEngine").enableEmission);
		Assert.True(Get<ParticleSystem>("Player/RightDampener").enableEmission);
		// The dampener is expected to switch off at some point in these 55 frames of slow drift,
		// while the set speed of 10 keeps it running.
		Run("frames 55");
		Assert.False(Get<ParticleSystem>("Player/RightDampener").enableEmission);
		//A fast ship keeps them on
		Get<Rigidbody>("Player").velocity = new Vector3(10, 0, 0);
		Run("frames 60");
		Assert.True(Get<ParticleSystem>("Player/RightDampener").enableEmission);
	}

	[Fact]
	public void ShipTurnsSoThrustCarriesItTowardTheMouse(){
		Run("mouse 600 300", "frames 51", "axis Vertical 1", "frames 1");
		// The vectors are compared as two-decimal strings, so tiny float errors in the turned
		// heading do not fail the test.
		Assert.Equal(new Vector3(3.6f, 0, 0).ToString(), Get<Rigidbody>("Player").velocity.ToString());
		//Not while the mouse is over something other than the shield
		Program.Begin(1);
		Run("spawn Asteroid 50 0", "frames 51", "frames 1");
		Assert.Equal(0, Get<Rigidbody>("Player").velocity.x);
	}

	[Fact]
	public void ShipPastAnEdgeComesBackAtTheOpposite(){
		Transform ship = GameObject.Find("Player").transform;
		Run("frames 50");
		// A y of 80 is past the top edge, and the test expects the ship at y = -75 after 26
		// frames.
		ship.position = new Vector3(0, 80, 0);
		Run("frames 26");
		Assert.Equal(-75, ship.position.y, 3);
	}

	[Fact]
	public void HullTakesProjectilesAndAsteroidsUntilTheShipDies(){
		ShipController ship = Get<ShipController>("Player");
		// The shield is switched off so the hits reach the hull directly.
		GameObject.Find("Player/Shield").SetActive(false);
		Run("spawn Projectile 6 0 -50 0", "frames 5");
		Assert.Equal(90, ship.HP);
		Assert.Equal(0, Count("Projectile"));
		Run("spawn Asteroid 0 9 0 -50", "frames 5");
		// The asteroid costs 25 HP, from 90 down to 65, and it leaves one small explosion behind.
		Assert.Equal(65, ship.HP);
		Assert.Equal(0, Count("Asteroid"));
		Assert.Equal(1, Count("ExplosionSmall"));
		// At 5 HP, the next projectile kills the ship and brings up the end screen with the name
		// entry.
		ship.HP = 5;
		Run("spawn Projectile 6 0 -50 0", "frames 5");
		Assert.Null(GameObject.Find("Player"));
		Assert.Equal(1, Count("ExplosionMedium"));
		Assert.Equal("You Lose!", Get<GUIText>("TextManager/TextEnd").text);
		Assert.Equal("Score 0", Get<GUIText>("TextManager/TextEndScore").text);
		Assert.True(GameObject.Find("TextManager/TextEnd").activeSelf && GameObject.Find("TextManager/TextPlayerName").activeSelf);
		Assert.False(GameObject.Find("TextManager/TextScore").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ShieldTakesHitsFlashesSparksAndRegains(){
		ShieldController shield = Get<ShieldController>("Player/Shield");
		Run("spawn Asteroid 30 0 -40 0", "frames 30");
		Assert.Equal(90, shield.hitpoints);
		Light light = Get<Light>("Player/Shield/Light");
		// After the hit, the flash has faded to between 3 and 4 within 30 frames, and it keeps
		// dropping every frame.
		Assert.InRange(light.intensity, 3, 3.99f);
		Assert.NotNull(GameObject.Find("Player/Shield/Spark"));
		Assert.Contains(shield.audio.clip.name, new[] { "Audio/Effects/ElectricSpark1", "Audio/Effects/ElectricSpark2" });
		Assert.Equal(1, Count("Asteroid"));
		float strength = light.intensity;
		Run("frames 1");
		Assert.True(light.intensity < strength);
		Run("spawn Projectile 8 0 -50 0", "frames 2");
		// Projectiles and asteroids each take 10 off the shield: 100 to 90 to 80.
		Assert.Equal(80, shield.hitpoints);
		Assert.Equal(0, Count("Projectile"));
		shield.hitpoints = 70;
		Run("frames 100");
		// Regeneration gives 4 points per 100 frames here (70 to 74), and the total never goes
		// above 100.
		Assert.Equal(74, shield.hitpoints);
		Run("frames 1000");
		Assert.Equal(100, shield.hitpoints);
	}

	[Fact]
	public void ShieldGoesDownOnTheEleventhHitAndRebootsFull(){
		ShieldController shield = Get<ShieldController>("Player/Shield");
		// At 10 per hit, ten hits leave the shield active, and it only turns off on the eleventh.
		for(int hit = 1; hit <= 11; hit++){
			Assert.True(shield.gameObject.activeSelf);
			Run("spawn Projectile 8 0 -50 0", "frames 2");
		}
		Assert.False(shield.gameObject.activeSelf);
		// The shield comes back somewhere between 240 and 260 frames after going down, with full
		// hitpoints.
		Run("frames 240");
		Assert.False(shield.gameObject.activeSelf);
		Run("frames 20");
		Assert.True(shield.gameObject.activeSelf);
		Assert.Equal(100, shield.hitpoints);
	}

	[Fact]
	public void UpgradesSpeedTheFireRateForTenSecondsAPickupOrGiveRockets(){
		ShipController ship = Get<ShipController>("Player");
		Run("spawn LaserPower 0 0", "frames 1");
		Assert.Equal(0.12f, ship.fireRate);
		Assert.False(GameObject.Find("LaserPower").renderer.enabled);
		Assert.Equal("Audio/Effects/Powerup", Get<AudioSource>("LaserPower").clip.name);
		// Once picked up, the upgrade is hidden at once and then destroyed within 26 frames.
		Run("frames 26");
		Assert.Null(GameObject.Find("LaserPower"));
		Run("frames 500");
		// After 527 frames the boost is still on. After 557 it is back to the base rate of 0.25.
		Assert.Equal(0.12f, ship.fireRate);
		Run("frames 30");
		Assert.Equal(0.25f, ship.fireRate);
		Run("spawn MisslePower 0 0", "frames 1");
		Assert.Contains("You received 12 rockets", log.ToString());
	}

	[Fact]
	public void UpgradeOfAnotherNameGivesNothingButGoes(){
		Run("spawn LaserPower 0 0");
		GameObject.Find("LaserPower").name = "Bonus";
		Run("frames 27");
		// Only the expected name grants the boost, but the object is still destroyed.
		Assert.Equal(0.25f, Get<ShipController>("Player").fireRate);
		Assert.Null(GameObject.Find("Bonus"));
	}

	[Fact]
	public void UpgradeNotTakenBlinksFromTwentySecondsAndGoesAtTwentySeven(){
		Run("spawn LaserPower 60 60", "frames 1040");
		// At 1040 frames the upgrade is in its blinking phase. It still exists at 1345 and is gone
		// by 1360.
		Assert.False(GameObject.Find("LaserPower").renderer.enabled);
		Run("frames 305");
		Assert.NotNull(GameObject.Find("LaserPower"));
		Run("frames 15");
		Assert.Null(GameObject.Find("LaserPower"));
	}

	[Fact]
	public void MissileBlastsWhatItStrikesAndGoes(){
		Run("spawn Enemy 40 0", "spawn Enemy 40 20", "spawn CapitalShip 40 -20", "spawn Asteroid 60 0", "spawn Missile 30 0 50 0");
		Assert.Equal("Audio/Effects/MissileLaunch", Get<AudioSource>("Missile").clip.name);
		Run("frames 7");
		// The blast sits at the first enemy struck, at x = 40.
		Assert.Equal(40, GameObject.Find("ExplosionLarge").transform.position.x, 3);
		Assert.False(Get<Renderer>("Missile").enabled);
		Assert.False(Get<ParticleEmitter>("Missile/Smoke Trail").emit);
		Assert.Null(GameObject.Find("Missile").GetComponent<Collider>());
		Assert.Null(GameObject.Find("Missile/Light"));
		Run("frames 25");
		Assert.Equal(0, Count("Enemy"));
		Assert.Equal(1, Count("CapitalShip"));
		Assert.Equal(3, Count("ExplosionMedium"));
		// The blast pushes objects away from x = 40: the asteroid further to the right and the
		// ship to the left.
		Assert.True(Get<Rigidbody>("Asteroid").velocity.x > 0);
		Assert.True(Get<Rigidbody>("Player").velocity.x < 0);
		Run("frames 75");
		Assert.Null(GameObject.Find("Missile"));
	}

	[Fact]
	public void MissileSparesThePlayerUpgradesProjectilesAndRockets(){
		Run("spawn Enemy 20 0", "spawn LaserPower 30 0", "spawn Projectile 20 -10", "spawn Missile 30 -10", "spawn Missile 20 10 0 -50", "frames 20");
		// Only the enemy explodes. The upgrade, the projectile and both missiles survive, and the
		// shield barely loses strength.
		Assert.Equal(1, Count("ExplosionMedium"));
		Assert.Equal(1, Count("LaserPower"));
		Assert.Equal(1, Count("Projectile"));
		Assert.Equal(2, Count("Missile"));
		Assert.True(Get<ShieldController>("Player/Shield").shieldStrength > 2);
	}

	[Fact]
	public void MissileLeavingTheScreenGoesTheSameWay(){
		Run("spawn Missile 95 0 100 0", "frames 5");
		Assert.False(Get<Renderer>("Missile").enabled);
		Run("frames 100");
		Assert.Null(GameObject.Find("Missile"));
	}

	[Fact]
	public void ScoreShowsOnTheBoard(){
		ScoreKeeper keeper = Get<ScoreKeeper>("GameManager");
		keeper.UpdateScore(5);
		keeper.UpdateScore(7);
		Assert.Equal("Score: 12", Get<GUIText>("TextManager/TextScore").text);
		Assert.Equal(12, keeper.GetScore());
	}

	[Fact]
	public void HighScoreStoresTheTypedNameAndRestarts(){
		// Deleting the database first makes row 0 the score from this run.
		File.Delete("DB.sqdb");
		Run("frames 1");
		Get<ScoreKeeper>("GameManager").UpdateScore(30);
		GameObject.Find("Player/Shield").SetActive(false);
		Get<ShipController>("Player").HP = 0;
		// The apostrophe checks that a name containing a quote is stored unchanged.
		Run("spawn Projectile 6 0 -50 0", "frames 5", "type O'Brien", "frames 1", "key Return", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		dbAccess db = new dbAccess();
		db.OpenDB("DB.sqdb");
		ArrayList row = (ArrayList) db.ReadFullTable("Score")[0];
		Assert.Equal("O'Brien", row[0]);
		// The score is read back from the table as the string "30".
		Assert.Equal("30", row[1]);
		Run("mouse 400 300", "frames 1", "click", "frames 2", "axis Vertical 1", "frames 2");
		Assert.True(Get<Rigidbody>("Player").velocity.magnitude > 0);
	}

	[Fact]
	public void CapsLockLogsTheStoredValues(){
		Run("frames 1");
		Get<ScoreKeeper>("GameManager").UpdateScore(42);
		// Stores the name Ann with the current score of 42. Reloading the level then shows that
		// CapsLock logs each stored value on its own line.
		GameObject.Find("GameManager").SendMessage("InsertRow", "Ann");
		Run("frames 1");
		Program.Begin(1);
		Run("frames 1", "key CapsLock", "frames 1");
		Assert.Contains("Ann" + Environment.NewLine + "42" + Environment.NewLine, log.ToString());
	}

	[Fact]
	public void ObjectiveFadesOutWithinAFewSeconds(){
		GUIText objective = Get<GUIText>("TextManager/TextObjective");
		Run("frames 50");
		// The objective is still nearly opaque at 50 frames and fully faded by 250.
		Assert.True(objective.material.color.a > 0.9f);
		Run("frames 200");
		Assert.True(objective.material.color.a <= 0);
	}

	[Fact]
	public void EscapeBroadcastsTogglePauseToTheShipAndItsChildren(){
		PauseListener ship = GameObject.Find("Player").AddComponent<PauseListener>();
		PauseListener shield = GameObject.Find("Player/Shield").AddComponent<PauseListener>();
		PauseListener manager = GameObject.Find("GameManager").AddComponent<PauseListener>();
		Run("key Escape", "frames 2");
		Assert.Equal(1, ship.pauses);
		Assert.Equal(1, shield.pauses);
		// The message reaches the ship and its shield but not the GameManager.
		Assert.Equal(0, manager.pauses);
	}
}
