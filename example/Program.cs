// The host's part: builds the game's scenes from the scripts, runs frames with the keys read from
// standard input and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>Reads lines "FRAMES [KEY...]": runs that many frames of 0.02 s with the keys held, then shows the screen.</summary>
	public static void Main() {
		// Open has already built the title scene and sent Awake, but no script has started yet, so
		// this first Show prints the scene as built.
		Open("title");
		Show();
		for (string line; (line = Console.ReadLine()) != null; ) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// For a line such as "50 Space Q", words[0] gives 50 frames, one second of game time,
			// and each later word must match a KeyCode name exactly, here Space and Q.
			Run(int.Parse(words[0]), words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
			Show();
		}
	}

	/// <summary>Runs frames of 0.02 s with the given keys held.</summary>
	public static void Run(int frames, params KeyCode[] keys) {
		// Replacing the set releases every key of the last Run, while Input.last still holds the
		// previous frame's keys, so a key newly listed here counts as pressed on the first frame.
		Input.held = new HashSet<KeyCode>(keys);
		for (; frames > 0; frames--) Application.Frame(0.02f);
	}

	/// <summary>Registers the bullet prefab and the scenes, then loads the named scene with no key held.</summary>
	public static void Open(string scene) {
		var bullet = new GameObject("bullet") { tag = "Bullet" };
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<Collider>().isTrigger = true;
		// The prefab stays out of Application.objects, so it never gets frames or collisions of
		// its own; Instantiate copies it into the scene.
		Resources.prefabs["bullet"] = bullet;
		Application.levels["title"] = Title;
		Application.levels["intro"] = Intro;
		Application.levels["game"] = Game;
		// Emptying the scene and the held keys first keeps objects and keys of an earlier scene or
		// test out of the frame below.
		Application.objects.Clear();
		Input.held.Clear();
		Application.LoadLevel(scene);
		// LoadLevel only records the name: this zero-length frame finds no scripts, then builds
		// the scene and sends Awake, which leaves Start for the first frame of Run.
		Application.Frame(0);
	}

	static void Title() {
		Obj("title").AddComponent<PressSpaceToLoadGame>().play_intro = true;
		var flash = Obj("press space").AddComponent<FlashText>();
		flash.image = flash.gameObject.AddComponent<GUITexture>();
		flash.onDuration = 0.5f;
		flash.offDuration = 0.3f;
	}

	static void Intro() {
		var splash = Obj("intro").AddComponent<SplashFadeList>();
		splash.fadeList = new[] { Picture("picture 1"), Picture("picture 2") };
		splash.Timer = new[] { new FadeTime(), new FadeTime() };
		splash.Timer[0].Set(1, 1, 1);
		splash.Timer[1].Set(1.5f, 1, 1.5f);
		splash.NextScene = "game";
	}

	static void Game() {
		var player = Obj("player", 0, 1, 0, "Moth");
		var control = player.AddComponent<Player>();
		control.ml = player.AddComponent<MouseLook>();
		control.ml2 = player.AddComponent<MouseLook>();
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		var overlay = Obj("death overlay").AddComponent<dead>();
		overlay.deads = overlay.gameObject.AddComponent<GUITexture>();
		overlay.health = player.AddComponent<Health>();
		overlay.health.hp = 100;
		overlay.health.deads = overlay.deads;
		var display = player.AddComponent<showHealth>();
		display.full = Picture("health full");
		display.mid = Picture("health mid");
		display.dead = Picture("health dead");

		var moth = Obj("moth man", 0, 1, 10, "Moth");
		moth.transform.LookAt(player.transform.position);
		moth.AddComponent<MothMan>().controller = moth.AddComponent<CharacterController>();
		moth.AddComponent<Health>().hp = 10;
		Obj("billboard", 5, 1, 5).AddComponent<FacePlayer>();
		var door = Obj("door", 0, -0.1f, 5, "Trigger");
		door.AddComponent<Door>();
		var volume = door.AddComponent<Collider>();
		volume.isTrigger = true;
		volume.radius = 2;
		Obj("wall", 0, 1, 40).AddComponent<DestroyBulletsOnTouch>().gameObject.AddComponent<Collider>();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var obj = new GameObject(name) { tag = tag };
		obj.transform.position = new Vector3(x, y, z);
		Application.objects.Add(obj);
		return obj;
	}

	static GUITexture Picture(string name) => Obj(name).AddComponent<GUITexture>();

	static void Show() {
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (var obj in Application.objects) {
			var health = obj.GetComponent<Health>();
			var picture = obj.GetComponent<GUITexture>();
			// Prints lines such as "player at (0.0, 1.0, 0.0) facing (0.0, 0.0, 1.0) hp 100"; a
			// picture adds its alpha to two places, or "hidden" when disabled.
			Console.WriteLine($"{obj.name} at {obj.transform.position} facing {obj.transform.forward}"
				+ (health == null ? "" : " hp " + health.hp)
				+ (picture == null ? "" : picture.enabled ? $" shown {picture.color.a:F2}" : " hidden"));
		}
	}
}
