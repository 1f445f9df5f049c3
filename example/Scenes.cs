// The host's part of the game: builds in code the prefabs and the objects that its two scenes,
// "testLevel" and "winScreen", would hold. Sounds, sprites, animations and materials are blank
// placeholders. Inside a room the entrance lies at local y -10, toward the start.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scenes
{
	GameObject testLevel, winScreen;

	/// <summary>
	/// Seeds Random when a seed is given, loads "testLevel" and runs the frames that lay it out.
	/// </summary>
	public static void Start(int? seed)
	{
		if (seed != null) {
			Random.InitState(seed.Value);
		}
		Host.buildScene = new Scenes().Build;
		SceneManager.LoadScene("testLevel");
		for (int i = 0; i < 3; i++) {
			Host.Frame();
		}
	}

	Scenes()
	{
		GameObject gameOver = new GameObject("gameOver");
		gameOver.AddComponent<exitScript>();
		winScreen = new GameObject("winScreen");
		winScreen.AddComponent<exitScript>();

		testLevel = new GameObject("levelGenerator");
		levelGenerate generator = testLevel.AddComponent<levelGenerate>();
		GameObject camera = new GameObject("MainCamera");
		generator.MainCamera = camera.AddComponent<Camera>();
		camera.AddComponent<cameraTracking>();
		generator.player = Player(gameOver);
		generator.skeleton = Skeleton("skeleton", null, 0f, 0f);
		generator.dungeon1 = Dungeon1();
		generator.dungeon2 = Dungeon2();
		generator.dungeon3 = Dungeon3();
		generator.key = Thing("key", null, 0f, 0f);
		Box(generator.key, 1f, 1f, true);
		generator.hpBKG = Thing("hpBKG", null, 0f, 0f);
		generator.hpBKG.AddComponent<UIscript>();
		generator.hpBar = Thing("hpBar", null, 0f, 0f);
		generator.hpBar.AddComponent<UIscript>();
	}

	void Build(string name)
	{
		Object.Instantiate(name == "winScreen" ? winScreen : testLevel, Vector3.zero, Quaternion.identity);
	}

	static GameObject Player(GameObject gameOver)
	{
		GameObject player = new GameObject("player");
		playerControl control = player.AddComponent<playerControl>();
		control.sword = new GameObject("sword");
		control.sword.AddComponent<swordScript>();
		Box(control.sword, 2f, 1f, true);
		control.sword.AddComponent<Animator>().stateLength = 0.25f;
		control.sword.AddComponent<AnimationDestroy>();
		control.wepIdle = new GameObject("wepIdle");
		control.deathAnim = DeathAnim("heroDeath");
		control.gameOver = gameOver;
		control.hackUI = HackUI();
		control.lineMaterial = new Material { name = "beam" };
		control.takeDamage = Clip("takeDamage");
		control.hitEnemy = Clip("hitEnemy");
		control.hitBlock = Clip("hitBlock");
		control.keyGet = Clip("keyGet");
		control.keyUse = Clip("keyUse");
		control.heal = Clip("heal");
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		player.AddComponent<LineRenderer>();
		return player;
	}

	static GameObject HackUI()
	{
		GameObject ui = new GameObject("hackUI");
		hackingScript hacking = ui.AddComponent<hackingScript>();
		hacking.success = Window("success");
		hacking.fail = Window("fail");
		ui.AddComponent<UIscript>();
		Thing("viewCode", ui, -4f, 0f).AddComponent<InputField>();
		Thing("editCode", ui, 4f, 0f).AddComponent<InputField>();
		GameObject button = Thing("compileButton", ui, 0f, -4f);
		compileButton compile = button.AddComponent<compileButton>();
		compile.baseSprite = new Sprite { name = "compile" };
		compile.clickedSprite = new Sprite { name = "compilePressed" };
		button.AddComponent<SpriteRenderer>().sprite = compile.baseSprite;
		Box(button, 3f, 1f, true);
		return ui;
	}

	static GameObject Window(string name)
	{
		GameObject window = new GameObject(name);
		window.AddComponent<closeWindow>();
		return window;
	}

	static GameObject DeathAnim(string clip)
	{
		GameObject anim = new GameObject("deathAnim");
		anim.AddComponent<AudioSource>();
		anim.AddComponent<deathAnim>().death = Clip(clip);
		return anim;
	}

	// The blocks stand in a row across the way in, the key behind them.
	static GameObject Dungeon1()
	{
		GameObject room = new GameObject("dungeon1");
		for (int i = 1; i <= 7; i++) {
			GameObject block = Thing("moveableBlock (" + i + ")", room, 2.5f * i - 10f, -2f);
			block.AddComponent<moveBlock>();
			block.AddComponent<CharacterController>();
			Box(block, 1.5f, 1.5f, true);
		}
		GameObject reset = Thing("blockReset", room, -4f, -7f);
		reset.AddComponent<resetBlocks>().reset = Clip("blocksReset");
		reset.AddComponent<AudioSource>();
		Box(reset, 1f, 1f, true);
		GameObject heart = Thing("heart", room, 4f, -7f);
		heart.AddComponent<heartSpinner>();
		Box(heart, 1f, 1f, true);
		Thing("keySpawner1", room, 0f, 3f);
		return room;
	}

	// Four wide triggers fence the ghosts in from x -2 to 2 and y -4 to 4, their middles far
	// enough out that a ghost that runs into one is sent back inside. The wall shuts the key off.
	static GameObject Dungeon2()
	{
		GameObject room = new GameObject("dungeon2");
		Ghost("ghosts1", room, 0f, -1f);
		Ghost("ghosts2", room, 0f, 2f);
		Box(Thing("ghosStopper (1)", room, -12f, 0f), 20f, 28f, true);
		Box(Thing("ghosStopper (2)", room, 12f, 0f), 20f, 28f, true);
		Box(Thing("ghosStopper (3)", room, 0f, 14f), 4f, 20f, true);
		Box(Thing("ghosStopper (4)", room, 0f, -14f), 4f, 20f, true);
		GameObject wall = Thing("ghostWall", room, 0f, 6f);
		wall.AddComponent<ghostWallScript>().open = Clip("wallOpen");
		wall.AddComponent<AudioSource>();
		Box(wall, 8f, 1f, false);
		Thing("keySpawner2", room, 0f, 9f);
		return room;
	}

	static void Ghost(string name, GameObject room, float x, float y)
	{
		GameObject body = Thing(name, room, x, y);
		ghost spirit = body.AddComponent<ghost>();
		spirit.invulnerable = Clip("ghostInvulnerable");
		spirit.damage = Clip("ghostDamage");
		spirit.deathAnim = DeathAnim("ghostDeath");
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		Box(body, 2f, 2f, true);
	}

	// Two pairs of skeletons each side of the way in, patrolling squares far enough apart that one
	// fights alone; the key between them, the locked door and the exit beyond.
	static GameObject Dungeon3()
	{
		GameObject room = new GameObject("dungeon3");
		for (int i = 0; i < 4; i++) {
			Skeleton("skeleton (" + i + ")", room, i % 2 == 0 ? -10f : 10f, i < 2 ? 2f : 22f);
		}
		Thing("keySpawner3", room, 0f, 12f);
		GameObject door = Thing("lockedDoor", room, 0f, 31f);
		Box(door, 24f, 1f, false);
		Box(door, 24f, 3f, true);
		GameObject exit = Thing("exit", room, 0f, 34f);
		exit.AddComponent<levelLoad>();
		Box(exit, 4f, 1f, true);
		return room;
	}

	static GameObject Skeleton(string name, GameObject room, float x, float y)
	{
		GameObject bones = Thing(name, room, x, y);
		skeleton script = bones.AddComponent<skeleton>();
		script.invulnerable = Clip("skeletonInvulnerable");
		script.damage = Clip("skeletonDamage");
		script.deathAnim = DeathAnim("skeletonDeath");
		bones.AddComponent<CharacterController>();
		bones.AddComponent<AudioSource>();
		Box(bones, 1.5f, 1.5f, true);
		return bones;
	}

	// A prefab, or a part of one at a place inside it.
	static GameObject Thing(string name, GameObject parent, float x, float y)
	{
		GameObject thing = new GameObject(name);
		if (parent != null) {
			thing.transform.parent = parent.transform;
		}
		thing.transform.localPosition = new Vector3(x, y, 0f);
		return thing;
	}

	static void Box(GameObject thing, float width, float height, bool trigger)
	{
		Collider box = thing.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1f);
		box.isTrigger = trigger;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name, length = 0.5f };
	}
}
