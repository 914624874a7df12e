/*
 * Drives the scenes the way the host does: each test calls Open, which empties the scene and the
 * held keys, then Run with a frame count (50 frames to a game second), and checks objects that
 * Find looks up by name. Shoot places copies of the bullet prefab by hand, and Bullets counts
 * every object tagged Bullet, including any the moth fires. Setting Player.Instance.GameRunning to
 * false keeps the moth still and silent, which several tests use to isolate what they measure.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// One class, so that the tests, which share the engine's static scene, run one at a time.
public class GameTests {
	/// <summary>
	/// Gives null once the named object has been destroyed and swept out at the end of a frame.
	/// </summary>
	static GameObject Find(string name) => Application.objects.Find(o => o.name == name);

	static int Bullets() => Application.objects.Count(o => o.tag == "Bullet");

	static GameObject Shoot(float z) {
		var bullet = (GameObject)GameObject.Instantiate(Resources.Load("bullet"));
		bullet.transform.position = new Vector3(0, 1, z);
		return bullet;
	}

	[Fact]
	public void SpaceOnTheTitleOpensTheIntroOrTheGame() {
		Open("title");
		Run(1, KeyCode.Space);
		Assert.Equal("intro", Application.loadedLevelName);
		Open("title");
		Find("title").GetComponent<PressSpaceToLoadGame>().play_intro = false;
		Run(1, KeyCode.Space);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void TitlePictureBlinks() {
		Open("title");
		var image = Find("press space").GetComponent<GUITexture>();
		// 20 frames is 0.4 s, inside the 0.5 s on phase; 30 frames is 0.6 s, in the 0.3 s off
		// phase; 45 frames is 0.9 s, on again.
		Run(20);
		Assert.True(image.enabled);
		Run(10);
		Assert.False(image.enabled);
		Run(15);
		Assert.True(image.enabled);
	}

	[Fact]
	public void IntroFadesEachPictureInTurnThenLoadsTheGame() {
		Open("intro");
		GUITexture first = Find("picture 1").GetComponent<GUITexture>(), second = Find("picture 2").GetComponent<GUITexture>();
		Run(25);
		Assert.InRange(first.color.a, 0.4f, 0.6f);
		Assert.Equal(0, second.color.a);
		Run(50);
		Assert.Equal(1, first.color.a);
		Run(100);
		Assert.Equal(0, first.color.a);
		Assert.InRange(second.color.a, 0.2f, 0.5f);
		Run(250);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void HeldSpaceFiresAtOnceThenOnceASecond() {
		Open("game");
		Application.objects.Remove(Find("moth man"));
		// The first held frame fires; 46 held frames still give one bullet and 56 give two, and
		// one released frame lets the next press fire at once.
		Run(1, KeyCode.Space);
		Assert.Equal(1, Bullets());
		Run(45, KeyCode.Space);
		Assert.Equal(1, Bullets());
		Run(10, KeyCode.Space);
		Assert.Equal(2, Bullets());
		Run(1);
		Run(1, KeyCode.Space);
		Assert.Equal(3, Bullets());
	}

	[Fact]
	public void BulletPassesTheDoorAndHurtsTheMoth() {
		Open("game");
		Player.Instance.GameRunning = false;
		var bullet = Shoot(2);
		Run(10);
		// Ten frames move the bullet 4 units, 20 units a second; it crosses the door's trigger at
		// z 5 and by frame 18, at z 9.2, comes within 1 of the moth at z 10.
		Assert.Equal(6, bullet.transform.position.z, 3);
		Assert.Contains(bullet, Application.objects);
		Run(15);
		Assert.DoesNotContain(bullet, Application.objects);
		Assert.Equal(5, Find("moth man").GetComponent<Health>().hp);
	}

	[Fact]
	public void WallRemovesBullets() {
		Open("game");
		Find("wall").tag = "Trigger";
		// At 20 units a second, 5 frames take the bullet from z 37 to 39, where its 0.5 radius
		// meets the wall's at z 40.
		var bullet = Shoot(37);
		Run(5);
		Assert.DoesNotContain(bullet, Application.objects);
	}

	[Fact]
	public void DoorMovesWhileAMothIsInItAndReturns() {
		Open("game");
		Player.Instance.GameRunning = false;
		var door = Find("door").transform;
		var moth = Find("moth man").transform;
		// This spot is 1.1 from the door, inside the 2.5 that its trigger and the moth's collider
		// reach together.
		moth.position = new Vector3(0, 1, 5);
		Run(70);
		Assert.Equal(3, door.position.y);
		moth.position = new Vector3(0, 1, 20);
		Run(70);
		Assert.Equal(-0.1f, door.position.y);
	}

	[Fact]
	public void BillboardTurnsAboutTheVerticalOnly() {
		Open("game");
		Player.Instance.transform.position = new Vector3(5, 10, 0);
		Run(1);
		// From (5, 1, 5), the player at (5, 10, 0) lies up and toward -z; dropping the vertical
		// part leaves forward (0, 0, -1).
		Assert.True(Vector3.Distance(new Vector3(0, 0, -1), Find("billboard").transform.forward) < 1e-4);
	}

	[Fact]
	public void DeathDestroysAMothAndStopsTheGameOnce() {
		Open("game");
		var moth = Find("moth man");
		moth.GetComponent<Health>().takeDmg(10);
		Run(1);
		Assert.DoesNotContain(moth, Application.objects);
		var health = Player.Instance.GetComponent<Health>();
		Assert.False(health.deads.enabled);
		health.takeDmg(100);
		Assert.False(Player.Instance.GameRunning);
		Assert.True(health.deads.enabled);
		Player.Instance.GameRunning = true;
		health.takeDmg(5);
		Assert.True(Player.Instance.GameRunning);
	}

	[Fact]
	public void GameOverTurnsControlOffAndSpaceRestarts() {
		Open("game");
		var player = Player.Instance;
		player.GameRunning = false;
		Run(1);
		Assert.False(player.GetComponent<CharacterMotor>().canControl);
		Assert.False(player.ml.enabled || player.ml2.enabled);
		Run(1, KeyCode.Space);
		Assert.Equal("game", Application.loadedLevelName);
		Assert.NotSame(player, Player.Instance);
		Assert.True(Player.Instance.GameRunning);
	}

	[Fact]
	public void MothManActsOnlyNearARunningGame() {
		Open("game");
		var moth = Find("moth man").transform;
		var start = moth.position;
		Run(1);
		Assert.True(Vector3.Distance(start, moth.position) > 0);
		var bullet = Application.objects.Single(o => o.tag == "Bullet").transform;
		var target = Player.Instance.transform.position;
		// The point one player-distance along the bullet's forward must land on the player, so the
		// bullet was aimed straight at it.
		Assert.True(Vector3.Distance(bullet.position + bullet.forward * Vector3.Distance(bullet.position, target), target) < 1e-3);

		Open("game");
		Find("moth man").transform.position = new Vector3(0, 1, 50);
		Run(50);
		Assert.Equal(50, Find("moth man").transform.position.z);
		Assert.Equal(0, Bullets());

		Open("game");
		Player.Instance.GameRunning = false;
		Run(50);
		Assert.Equal(10, Find("moth man").transform.position.z);
		Assert.Equal(0, Bullets());
	}

	[Fact]
	public void HealthDisplayFollowsHp() {
		Open("game");
		var display = Player.Instance.GetComponent<showHealth>();
		Run(1);
		Assert.True(display.full.enabled);
		Assert.False(display.mid.enabled || display.dead.enabled);
		Player.Instance.GetComponent<Health>().hp = 60;
		Run(1);
		Assert.True(display.mid.enabled);
		Assert.False(display.full.enabled || display.dead.enabled);
		Player.Instance.GetComponent<Health>().hp = 20;
		Run(3);
		Assert.True(display.dead.enabled);
		Assert.False(display.full.enabled || display.mid.enabled);
	}
}
