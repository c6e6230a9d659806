// The scenes that Unity would load, built as the scripts expect them: objects named as the scripts
// look them up, components attached, public fields wired. Art is a blank placeholder Texture.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	public static void Build (string scene)
	{
		// Any name other than MainMenu or FinalScene builds the colour selection scene.
		if (scene == "MainMenu")
			MainMenu ();
		else if (scene == "FinalScene")
			FinalScene ();
		else
			ColorSelection ();
	}

	public static void Boot ()
	{
		// Boot is built once by Program.Start, outside any scene. Engine.Load removes every object
		// not kept by DontDestroyOnLoad, and the tests expect Boot to survive loads.
		GameObject boot = Make ("Boot");
		boot.AddComponent<GameManager> ();
		boot.AddComponent<DontDestroye> ();
	}

	static void MainMenu ()
	{
		GameObject menu = Make ("MainMenuUI");
		// AddComponent runs Awake at once, so the Animator is already attached when MainMenuUI's
		// Awake runs. Wire fills fields only after that Awake.
		menu.AddComponent<Animator> ();
		Wire (menu.AddComponent<MainMenuUI> ());
	}

	static void ColorSelection ()
	{
		// Wire creates the body object, and the Renderer is then added to it. Wire leaves arrays
		// unset, so spec and colorPrice are filled by hand.
		CarColor car = Wire (Make ("CarColor").AddComponent<CarColor> ());
		car.body.AddComponent<Renderer> ();
		car.textures = Textures ();
		car.spec = new[] { Make ("Spec1"), Make ("Spec2") };
		car.colorPrice = new[] { Make ("Price2000"), Make ("Price3000") };
	}

	static void FinalScene ()
	{
		foreach (string name in new[] { "SpeedText", "TimeText", "CoinsText", "RingsText", "StarsText" })
			Make (name).AddComponent<Text> ();
		foreach (string name in new[] { "CoinSN", "RingSN", "StarSN" })
			Make (name).AddComponent<AudioSource> ();
		foreach (string name in new[] { "FL", "FR", "RL", "RR" })
			Make ("DiscBrake" + name + " Collider").AddComponent<WheelCollider> ();
		// Player is built first because GameLogic, Levels and AnimalController all take it.
		GameObject player = Player ();
		GameLogic logic = Make ("GameLogic").AddComponent<GameLogic> ();
		logic.player = player;
		logic.playerRespown = Make ("Respawn").transform;
		// Wire runs after player and playerRespown are set, and it fills only GameObject fields
		// that are still null.
		Wire (logic);
		Levels (player);
		Main_Object main = Make ("Main_Object").AddComponent<Main_Object> ();
		main.body = Make ("JetBody");
		main.body.AddComponent<Renderer> ();
		main.textures = Textures ();
		main.main = Make ("MainCamera").AddComponent<Camera> ();
		main.fron = Make ("FrontCamera").AddComponent<Camera> ();
		Wire (main);
		Make ("FinalSceneAds").AddComponent<FinalSceneAds> ();
		// Each object is named after its tag, so commands reach it by name, as in "hit Player
		// Plane OnCollisionStay".
		foreach (string tag in new[] { "Plane", "DropStart", "DropEnd", "ground", "buildings" })
			Make (tag).tag = tag;
		GameObject shark = Make ("Shark");
		shark.tag = "Shark";
		// The shark starts far from the spawns at x 10 to 60 and stays there until a command moves
		// it.
		shark.transform.position = new Vector3 (0, 0, 500);
		shark.AddComponent<Collider> ();
		shark.AddComponent<Animation> ();
		shark.AddComponent<AnimalController> ().Player = player.transform;
		// The inner Make builds Forklift first, and it becomes the Lifter's parent.
		Make ("Lifter", Make ("Forklift")).AddComponent<CheckForkLiftUp> ();
		Make ("Zoom").AddComponent<ZoomFactor> ();
		GameObject dancer = Make ("Dancer");
		dancer.AddComponent<Animation> ();
		dancer.AddComponent<AlwaysAnimate> ();
	}

	static GameObject Player ()
	{
		GameObject player = Make ("Player");
		player.AddComponent<Rigidbody> ();
		UpdateText hud = player.AddComponent<UpdateText> ();
		hud.particals = new[] { Make ("Spray") };
		// Dead starts inactive. The stub's Instantiate copies only its name, which gives an object
		// named "Dead(Clone)".
		hud.dead = Make ("Dead", null, false).transform;
		hud.damageSlider = Make ("DamageSlider").AddComponent<Slider> ();
		Wire (hud);
		// startArrow and endArrow exist only after Wire(hud) has made them.
		hud.startArrow.AddComponent<ArrowMove> ().x = true;
		hud.endArrow.AddComponent<ArrowMove> ().x = true;
		player.AddComponent<FunAchievements> ();
		GetWheelColliders wheels = Wire (player.AddComponent<GetWheelColliders> ());
		wheels.Particals = new[] { Make ("Splash") };
		wheels.WomanStunt.AddComponent<Animation> ();
		// PlayerControll's Level1Tutorial is set later, in Levels.
		player.AddComponent<PlayerControll> ();
		return player;
	}

	// Six level roots, inactive until chosen, each with its spawn, storyboard and pickups.
	static void Levels (GameObject player)
	{
		LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
		levels.player = player.transform;
		levels.storyBoard = new GameObject[6];
		levels.playerSpown = new Transform[6];
		for (int level = 1; level <= 6; level++) {
			GameObject root = Make ("Level" + level, null, false);
			levels.Levels.Add (root);
			levels.playerSpown[level - 1] = Make ("Spawn" + level, root).transform;
			levels.playerSpown[level - 1].position = new Vector3 (10 * level, 0, 0);
			// Storyboards are not under the level root, so they are shown and hidden apart from
			// it.
			levels.storyBoard[level - 1] = Make ("StoryBoard" + level, null, false);
			// These are the coin, ring and star targets. Level 1 needs 3, 2, 0 and level 2 none. A
			// level n from 3 on needs n+4, n+3 and n+1, so level 6 needs 10, 9 and 7.
			int[] targets = level == 1 ? new[] { 3, 2, 0 } : level == 2 ? new int[3] : new[] { level + 4, level + 3, level + 1 };
			string[] kinds = { "coin", "ring", "star" };
			// Each pickup is a "coin", "ring" or "star" object with a Collider. It sits under a
			// parent such as "coinPickup" inside the level root, so GameObject.Find reaches
			// pickups of the active level only.
			for (int k = 0; k < 3; k++)
				for (int i = 0; i < targets[k]; i++)
					Make (kinds[k], Make (kinds[k] + "Pickup", root)).AddComponent<Collider> ();
		}
		// The tutorial is placed under the level 1 root, so it is active only while level 1 is.
		// Its panels are top-level objects.
		GameObject tutorial = Make ("Level1Tutorial", levels.Levels[0]);
		tutorial.AddComponent<GameTutorial> ().panels = new[] { Make ("RacePanel"), Make ("BackPanel"), Make ("BreakPanel"), Make ("LeftPanel"), Make ("RightPanel") };
		player.GetComponent<PlayerControll> ().Level1Tutorial = tutorial;
	}

	static Texture[] Textures ()
	{
		return new[] { new Texture { name = "Paint1" }, new Texture { name = "Paint2" }, new Texture { name = "Paint3" } };
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		// The parent is set before SetActive, and activeInHierarchy also checks the whole parent
		// chain.
		g.SetActive (active);
		return g;
	}

	// Fills each public GameObject field still unset with a new object named after the field.
	static T Wire<T> (T component) where T : Component
	{
		// GetFields without flags returns public fields only. The exact-type check skips arrays,
		// Transforms and other components.
		foreach (FieldInfo f in typeof (T).GetFields ())
			if (f.FieldType == typeof (GameObject) && f.GetValue (component) == null)
				f.SetValue (component, Make (f.Name));
		return component;
	}
}
