/*
 * Host.Load points World.build at Build, and World.LoadPending calls it with the scene name after
 * destroying every object of the previous scene, so each builder starts from an empty world. Build
 * logs the name and picks a builder: level1 to level15 all get the same Level layout,
 * DinoSelection and Menu get their own, and any other name gets nothing. The small factories below
 * create a named, tagged object and attach one kind of component. The builders then hand the
 * results to the game's scripts through their public fields. GUI objects reuse their position as a
 * screen fraction, which GUITexture.GetScreenRect turns into pixels.
 */
using UnityEngine;

/// <summary>
/// Builds each scene the game loads, as the editor's scene files would: objects carrying the game's
/// own components, placed and wired. GUI elements stand at a fraction of the screen (x, y in 0..1).
/// </summary>
public static class Scenes
{
	public static void Build (string name)
	{
		Debug.Log("loaded " + name);
		int level;
		// The text after "level" must parse as a whole number from 1 to 15: "level7" gives 7 and
		// builds Level, while "level16", "level" or "levelx" build nothing.
		if (name.StartsWith("level") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 15) Level();
		// These tests are separate ifs, but no name passes two of them; a name such as
		// LevelComplete, which GameManager loads, leaves the world empty after the log line.
		if (name == "DinoSelection") DinoSelection();
		if (name == "Menu") Menu();
	}

	/// <summary>
	/// Every object the builders make comes through here or through new GameObject, whose
	/// constructor adds it to World.objects; the tag is what FindWithTag matches.
	/// </summary>
	static GameObject Make (string name, string tag, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Builds a collider object standing at y 0: width runs along x, a fixed height of 2 along y,
	/// depth along z. The dinosaur passes CharacterController as T, the rest a plain Collider.
	/// </summary>
	static GameObject Box<T> (string name, string tag, float x, float z, float width = 1, float depth = 1) where T : Collider, new()
	{
		GameObject go = Make(name, tag, x, 0, z);
		go.AddComponent<T>().size = new Vector3(width, 2, depth);
		return go;
	}

	static GameObject Box (string name, string tag, float x, float z, float width = 1, float depth = 1)
	{
		return Box<Collider>(name, tag, x, z, width, depth);
	}

	/// <summary>
	/// Each button or panel is 64 by 64 pixels with its lower left corner at the screen fraction;
	/// on the 1280 by 800 screen, AttackButn at 0.85, 0.1 covers 1088 to 1152 across and 80 to 144
	/// up, so the point 1100, 100 falls inside its rect.
	/// </summary>
	static GUITexture Gui (string name, float x, float y)
	{
		GUITexture gui = Make(name, "Untagged", x, y, 0).AddComponent<GUITexture>();
		gui.pixelInset = new Rect(0, 0, 64, 64);
		return gui;
	}

	/// <summary>
	/// A GUIText object is made without Make, so it sits at the origin with the default Untagged
	/// tag.
	/// </summary>
	static GUIText Text (string name, string text)
	{
		GUIText gui = new GameObject(name).AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	static ParticleSystem Particles (string name, float x, float z)
	{
		return Make(name, "Untagged", x, 0, z).AddComponent<ParticleSystem>();
	}

	/// <summary>
	/// Makes one marker per z along a fixed x, named after the car and its index, e.g. "car2
	/// waypoint1" at 25, 0, 20; the array keeps the order the car drives them in.
	/// </summary>
	static Transform[] Waypoints (string car, float x, params float[] zs)
	{
		Transform[] points = new Transform[zs.Length];
		for (int i = 0; i < zs.Length; i++) points[i] = Make(car + " waypoint" + i, "Untagged", x, 0, zs[i]).transform;
		return points;
	}

	/// <summary>
	/// An object at the origin carrying an Animation, so scripts can play clips on it and Show can
	/// report the playing clip.
	/// </summary>
	static GameObject Model (string name, string tag)
	{
		GameObject model = Make(name, tag, 0, 0, 0);
		model.AddComponent<Animation>();
		return model;
	}

	/// <summary>
	/// One layout for level1 to level15. The dinosaur starts at the origin facing +z: straight ahead
	/// lie the level's targets, to the left (x -8) the other objects, to the right (x 8) the car
	/// triggers, and further right the cars' lanes; the water is behind.
	/// </summary>
	static void Level ()
	{
		// Both managers live on one object named GameManager. The counts needed here must agree
		// with the wording of TargetText, as nothing derives one from the other.
		GameObject manager = new GameObject("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.TextTarget = Text("TargetText", "Smash 2 trees, 1 pole, 1 enemy and 1 car");
		game.target1Needed = 2;
		game.target2Needed = 1;
		game.target3Needed = 1;
		game.target4Needed = 1;
		TimeManager timer = manager.AddComponent<TimeManager>();
		timer.TimeSkin = new GUISkin();
		timer.Time_Text = Text("TimeText", "");

		// The dinosaur's 1 by 2 footprint is longer along z, the way it faces at the start.
		GameObject dino = Box<CharacterController>("Dino", "Player", 0, 0, 1, 2);
		Controller controller = dino.AddComponent<Controller>();
		controller.DinoAnim = Model("DinoModel", "DinoDie");
		controller.mission = Gui("mission", 0.3f, 0.4f);
		controller.mission_bg = Gui("mission_bg", 0.3f, 0.2f);
		controller.missionclose = Gui("missionclose", 0.7f, 0.7f);
		controller.helpbg = Gui("helpbg", 0.3f, 0.2f);
		controller.helpclose = Gui("helpclose", 0.8f, 0.8f);
		// Only the mission panel shows when the level opens; the help panel and its close button
		// start disabled, and Show marks them hidden.
		controller.helpbg.enabled = false;
		controller.helpclose.enabled = false;
		// No script field keeps this button; it is only created.
		Gui("AttackButn", 0.85f, 0.1f);
		Particles("BloodParticles", 0, 0);

		GameObject camera = Make("Main Camera", "MainCamera", 0, 5, -10);
		camera.AddComponent<Camera>();
		SmooothCamera follow = camera.AddComponent<SmooothCamera>();
		// The five crocodiles start inactive, so GameObject.Find, FindWithTag and Show skip them
		// until one is activated.
		GameObject[] crocs = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			crocs[i] = Model("croc" + (i + 1), "Untagged");
			crocs[i].SetActive(false);
		}
		follow.croc1 = crocs[0];
		follow.croc2 = crocs[1];
		follow.croc3 = crocs[2];
		follow.croc4 = crocs[3];
		follow.croc5 = crocs[4];
		follow.target = dino.transform;

		// These objects stand in a line straight ahead, z 10 to 30 in steps of 5.
		Box("Tree", "Tree", 0, 10);
		Box("PoleMe", "PoleMe", 0, 15);
		Box("Enemy", "Enemy", 0, 20).AddComponent<Enemy>();
		Particles("BloodParticle", 0, 20);
		Box("ParkingCars", "ParkingCars", 0, 25, 2, 4);
		Box("Gas_Tank", "Tree", 0, 30);

		// The other objects form a second line at x -8, z 10 to 35, with Fire and its Explosion
		// particles on the same spot.
		Box("PalmTree", "Objects", -8, 10);
		Box("Fire", "Fire", -8, 15).AddComponent<Explosion>();
		Particles("Explosion", -8, 15);
		Box("dummy", "dummy", -8, 20);
		Box("PowerPole", "PowerPole", -8, 25);
		Box("Villas", "Villas", -8, 30, 4, 4);
		Box("Walls", "Walls", -8, 35, 4, 1);

		// Triggers sit at x 8 and z 10, 20, 30 and 40, each 4 by 4; GetComponent finds the
		// Collider that Box added and makes it a trigger.
		for (int i = 1; i <= 4; i++) Box("trigger" + i, "Untagged", 8, 10 * i, 4, 4).GetComponent<Collider>().isTrigger = true;
		// Each car starts on its own first waypoint, at z 0 of lanes 20, 25, 30 and 35, and heads
		// for z 40; only car1 has loop set, and car2 also passes z 20 on the way.
		wpobstacle car1 = Box("car1", "carhit", 20, 0, 2, 4).AddComponent<wpobstacle>();
		car1.waypoints = Waypoints("car1", 20, 0, 40);
		car1.loop = true;
		Box("car2", "carhit", 25, 0, 2, 4).AddComponent<wpObstacle2>().waypoints = Waypoints("car2", 25, 0, 20, 40);
		Box("car3", "carhit", 30, 0, 2, 4).AddComponent<wpObstacle3>().waypoints = Waypoints("car3", 30, 0, 40);
		Box("car4", "carhit", 35, 0, 2, 4).AddComponent<wpObstacle4>().waypoints = Waypoints("car4", 35, 0, 40);

		// The ground ends before the water, so standing in the water touches no ground.
		Make("Ground", "Ground", 0, -1, 95).AddComponent<Collider>().size = new Vector3(200, 1, 200);
		Box("Water", "Water", 0, -10, 6, 6);
	}

	/// <summary>
	/// Five dinosaurs in a row before the camera, the middle one at the screen's centre; the arrow
	/// buttons at the sides.
	/// </summary>
	static void DinoSelection ()
	{
		// This camera sits 10 back and 1 up, level with the row of dinosaurs at y 1.
		Make("Main Camera", "MainCamera", 0, 1, -10).AddComponent<Camera>();
		selectionDino selection = new GameObject("DinoSelection").AddComponent<selectionDino>();
		selection.previouGui = Gui("previous", 0.9f, 0.45f);
		selection.nextGui = Gui("next", 0.05f, 0.45f);
		selection.notEMoneyGui = Gui("notEnoughMoney", 0.4f, 0.2f);
		// Inactive from the start, so Show leaves it out and Find cannot see it.
		selection.notEMoneyGui.gameObject.SetActive(false);
		// The three arrays get 6 slots and only 1 to 5 are filled, so dinosaur i is at index i and
		// index 0 stays null.
		selection.points = new GUITexture[6];
		selection.anim = new Animator[6];
		selection.DinoAnim = new Animation[6];
		for (int i = 1; i <= 5; i++)
		{
			// Every points element shares the same spot, 0.45, 0.8.
			selection.points[i] = Gui("points" + i, 0.45f, 0.8f);
			GameObject dino = Model("Dino" + i, "DinoSel");
			// (i - 3) * 2.5 spaces them 2.5 apart: Dino1 at -5, Dino3 at 0 straight in front of
			// the camera, Dino5 at 5.
			dino.transform.position = new Vector3((i - 3) * 2.5f, 1, 0);
			dino.AddComponent<Collider>().size = new Vector3(2, 2, 2);
			selection.anim[i] = dino.AddComponent<Animator>();
			// This is the Animation that Model added, so anim and DinoAnim reach components of the
			// same object.
			selection.DinoAnim[i] = dino.animation;
		}
	}

	static void Menu ()
	{
		// The menu holds only the sound button; its two textures are named so that Show prints
		// SoundOn or SoundOff, whichever the button carries.
		GUITexture button = Gui("SoundButton", 0.9f, 0.85f);
		SoundOnOff sound = button.gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = new Texture { name = "SoundOn" };
		sound.OffTexture = new Texture { name = "SoundOff" };
	}
}
