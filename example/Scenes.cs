/*
 * Load builds a scene from scratch each time it is called. It clears the engine, resets the
 * pending scene request and records the scene number, then adds a control scheme object that
 * carries the chosen controller. After that it builds the menu for 0, the level for 1, or the
 * credits for any other number. Make creates every object, and the GameObject constructor
 * registers each one in Engine.objects. The other helpers pass their objects through Make, then
 * add colliders, bodies, sprites and tags.
 */
using UnityEngine;

// Builds the scenes in code, as the Unity scenes hold them: 0 the main menu, 1 the hospital level, 2 the credits
public static class Scenes
{
	/// <summary>
	/// Program overwrites this from the command line before the first Load. Being static, it
	/// survives every later Load and is copied into each new control scheme.
	/// </summary>
	public static Controllers m_controller = Controllers.XBOX;
	public static int m_current;

	public static void Load(int scene)
	{
		Engine.Clear();
		// Program calls Load after any frame that leaves this at 0 or more. Without the reset, the
		// new scene would be rebuilt again after every following frame.
		Engine.sceneToLoad = -1;
		m_current = scene;

		// Every scene holds the control scheme
		GameObject controlScheme = Make("Control Scheme", 0, 0);
		controlScheme.tag = "GlobalControlScheme";
		// AddComponent sends Awake before it returns. So this controller type, like every field
		// set after an AddComponent call in this file, still holds its default while Awake runs.
		controlScheme.AddComponent<GlobalControlScheme>().m_controlllerType = m_controller;

		if (scene == 0)
		{
			Menu();
		}
		else if (scene == 1)
		{
			Level();
		}
		else
		{
			Make("Credits Roll", 0, 0).AddComponent<credits>();
		}
	}

	private static void Menu()
	{
		// A pointer some way in front of a pivot that turns with the mouse and the left stick
		GameObject pivot = Make("Pointer Pivot", 0, 0);
		pivot.AddComponent<FollowMouse>();
		GameObject pointer = Make("Pointer", 0, 0, pivot.transform);
		// The pointer sits 10 units along the pivot's forward axis. Pitching the pivot until the
		// pointer is 3 units up leaves its z near 9.54, inside the Start button's depth of 7.5 to
		// 10.5, so the two boxes can meet.
		pointer.transform.localPosition = new Vector3(0, 0, 10);
		pointer.AddComponent<ClickAction>();
		BoxCollider pointerBox = pointer.AddComponent<BoxCollider>();
		pointerBox.isTrigger = true;
		pointerBox.size = new Vector3(0.5f, 0.5f, 0.5f);

		// The buttons within the pointer's reach: Start above, Credits below, Quit to the right
		MenuButton("Start", 0, 3);
		MenuButton("Credits", 0, -3);
		MenuButton("Quit", 4, 0);
	}

	private static void MenuButton(string tag, float x, float y)
	{
		GameObject button = Make(tag + " Button", x, y);
		button.tag = tag;
		// Make leaves z at 0, so the position is set again to put the button at depth 9, where its
		// 3-deep box spans z 7.5 to 10.5.
		button.transform.position = new Vector3(x, y, 9);
		button.AddComponent<BoxCollider>().size = new Vector3(2, 1, 3);
	}

	private static void Level()
	{
		// Floor, walls and stairs
		Solid("Floor", 0, -1, 60, 2);
		// The floor's box is 60 by 2, centred at y -1, so its top is at y 0. These walls at x -30
		// and 30 stand at its two ends.
		Solid("Left Wall", -30, 5, 1, 10);
		Solid("Right Wall", 30, 5, 1, 10);
		Solid("Stairs", -12, 0.25f, 4, 0.5f).tag = "Stairs";

		// The same array goes to the player's Elevator component below, with its length, 3, as
		// Max_Elevators.
		GameObject[] elevators = { Elevator("Elevator A", -20), Elevator("Elevator B", 6), Elevator("Elevator C", 24) };

		// The player, standing on the floor
		GameObject player = Make("Player", 0, 0.655f);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>().freezeRotation = true;
		CapsuleCollider2D capsule = player.AddComponent<CapsuleCollider2D>();
		// A height of 1.31 centred at the player's y of 0.655 puts the capsule's bottom exactly on
		// the floor's top at y 0.
		capsule.size = new Vector2(0.3f, 1.31f);
		player.AddComponent<SpriteRenderer>().sprite = Art("player");
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>().clip = Sound("hop", 0.3f);

		GameObject head = Make("Head", 0, 0.5f, player.transform);
		head.AddComponent<SpriteRenderer>().sprite = Art("head");
		GameObject groundChecker = Make("Ground Checker", 0, -0.655f, player.transform);
		// As a child of the player, the cursor starts 1.5 units to its right and moves with it.
		GameObject cursor = Make("Cursor", 1.5f, 0, player.transform);
		cursor.tag = "PlayerCursor";
		BoxCollider2D cursorBox = cursor.AddComponent<BoxCollider2D>();
		cursorBox.isTrigger = true;
		cursorBox.size = new Vector2(0.3f, 0.3f);
		CursorControls cursorControls = cursor.AddComponent<CursorControls>();
		cursorControls.m_cursor = cursor.transform;
		cursorControls.m_speed = 6;
		cursorControls.m_radius = 3;
		head.AddComponent<HeadLookAtCursor>().m_cursor = cursor.transform;

		PlayerController controller = player.AddComponent<PlayerController>();
		controller.m_moveSpeed = 3;
		controller.m_hopHeight = 3;
		controller.m_groundCheckRadius = 0.05f;
		controller.m_groundChecker = groundChecker.transform;
		controller.m_head = head.transform;
		controller.m_cursor = cursor.transform;
		Elevator elevator = player.AddComponent<Elevator>();
		elevator.time = 1;
		elevator.Max_Elevators = elevators.Length;
		elevator.Elevators = elevators;

		// The camera, pause and music
		GameObject camera = Make("Main Camera", 0, 1);
		camera.transform.position = new Vector3(0, 1, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCameraFollowPlayer>().m_followSpeed = 4;
		Make("Pause", 0, 0).AddComponent<pause>();
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>().clip = Sound("ward theme", 95);
		PlayMusic playMusic = music.AddComponent<PlayMusic>();
		playMusic.Clip2 = Sound("corridor theme", 80);
		playMusic.Clip3 = Sound("basement theme", 110);

		// What the player can lift: a light trash can on the floor, a heavy fire extinguisher hanging on the wall
		Interactable<InteractableTrashCan>("Trash Can", -2.7f, 0.4f, new Vector2(0.6f, 0.8f), 2);
		// The trash can, 0.8 tall at y 0.4, starts with its bottom on the floor. The masses 2 and
		// 5 lie on either side of Gary's m_massDamageThreshold of 3.
		Interactable<InteractableFireExtinguisher>("Fire Extinguisher", -6, 2, new Vector2(0.3f, 0.6f), 5);

		// Doc waits behind the play plane and marches in when the player comes near
		GameObject doc = Enemy("Doc", 14);
		doc.transform.position = new Vector3(14, 0.655f, 5);
		DocSounds docSounds = doc.AddComponent<DocSounds>();
		docSounds.m_callToGary = Sound("call to gary", 1.5f);
		docSounds.m_footStep = Sound("footstep", 0.2f);
		docSounds.m_scream = Sound("scream", 1.2f);
		docSounds.m_hit = Sound("hit", 0.4f);
		DocAI docAI = doc.AddComponent<DocAI>();
		// Doc's ranges rise from aggro 4 to flee 8 to march 12. His Gary range of 15 exceeds the 8
		// units between Doc's starting x of 14 and Gary's of 22.
		docAI.m_playerMarchRange = 12;
		docAI.m_playerAggroRange = 4;
		docAI.m_playerFleeRange = 8;
		docAI.m_garyRange = 15;
		docAI.m_cooldownTime = 2;
		docAI.m_stunTime = 2;
		docAI.m_fleeSpeed = 4;
		docAI.m_marchSpeed = 5;
		docAI.m_patrolSpeed = 1.5f;
		doc.AddComponent<DocController>().m_velocityDamageThreshold = 8;

		// Gary the orderly patrols the ward, with his swing's hitbox put away
		GameObject gary = Enemy("Gary", 22);
		gary.tag = "Gary";
		EnemiesSound garySounds = gary.AddComponent<EnemiesSound>();
		garySounds.m_footStep = Sound("footstep", 0.2f);
		garySounds.m_scream = Sound("roar", 1.2f);
		garySounds.m_hit = Sound("hit", 0.4f);
		garySounds.m_attack = Sound("swing", 0.5f);
		GameObject hitbox = Make("Hitbox", 0.6f, 0, gary.transform);
		BoxCollider2D hitboxBox = hitbox.AddComponent<BoxCollider2D>();
		hitboxBox.isTrigger = true;
		// Centred 0.6 right of Gary and 0.8 wide, the hitbox covers 0.2 to 1.0 units from his
		// centre, so its far edge sits at the attack range of 1.
		hitboxBox.size = new Vector2(0.8f, 1);
		hitbox.AddComponent<HitboxTouchesPlayer>();
		hitbox.SetActive(false);
		OrderlyAI orderlyAI = gary.AddComponent<OrderlyAI>();
		orderlyAI.m_playerMarchRange = 12;
		orderlyAI.m_playerAggroRange = 5;
		orderlyAI.m_playerHuntRange = 9;
		orderlyAI.m_playerAttackRange = 1;
		orderlyAI.m_attackTime = 0.5f;
		orderlyAI.m_cooldownTime = 1.5f;
		orderlyAI.m_stunTime = 2;
		orderlyAI.m_huntSpeed = 2.5f;
		orderlyAI.m_marchSpeed = 0.1f;
		orderlyAI.m_patrolSpeed = 1.2f;
		orderlyAI.m_hitbox = hitbox.transform;
		OrderlyController orderlyController = gary.AddComponent<OrderlyController>();
		orderlyController.m_massDamageThreshold = 3;
		orderlyController.m_velocityDamageThreshold = 6;
	}

	/// <summary>
	/// The parent is set before the local position, so x and y count from the parent when one is
	/// given. z always starts at 0, so callers that want depth set the position afterwards.
	/// </summary>
	private static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// A solid gets no Rigidbody2D, so it stays static, and in the stub's physics only such
	/// colliders can be landed on.
	/// </summary>
	private static GameObject Solid(string name, float x, float y, float width, float height)
	{
		GameObject solid = Make(name, x, y);
		solid.layer = LayerMask.NameToLayer("Walls");
		solid.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return solid;
	}

	private static GameObject Elevator(string name, float x)
	{
		// Centred at y 1.25 with a 2.5-tall trigger box, each elevator door spans y 0 to 2.5 and
		// stands on the floor.
		GameObject elevator = Make(name, x, 1.25f);
		elevator.tag = "Elevator";
		BoxCollider2D door = elevator.AddComponent<BoxCollider2D>();
		door.isTrigger = true;
		door.size = new Vector2(1.5f, 2.5f);
		return elevator;
	}

	/// <summary>
	/// The new() constraint is needed because AddComponent&lt;T&gt; requires it. T must be an
	/// AbstractInteractableObject so that the shared fields set below exist.
	/// </summary>
	private static void Interactable<T>(string name, float x, float y, Vector2 size, float mass) where T : AbstractInteractableObject, new()
	{
		GameObject thing = Make(name, x, y);
		thing.tag = "Interactable";
		thing.AddComponent<Rigidbody2D>().mass = mass;
		thing.AddComponent<BoxCollider2D>().size = size;
		thing.AddComponent<SpriteRenderer>();
		thing.AddComponent<AudioSource>().clip = Sound("telekinesis", 0.8f);

		// The spinning effect, shown while the object is held
		GameObject effect = Make(name + " Effect", 0, 0, thing.transform);
		effect.AddComponent<SpriteRenderer>().sprite = Art("telekinesis swirl");
		effect.AddComponent<TelekenisisAnimation>();
		effect.SetActive(false);

		T interactable = thing.AddComponent<T>();
		interactable.m_followSpeed = 500;
		interactable.m_maxVelocity = 12;
		interactable.m_defaultSprite = Art(name);
		interactable.m_glowingSprite = Art(name + " glowing");
		interactable.m_telekenisisEffect = effect.transform;
	}

	/// <summary>
	/// Enemies use the player's capsule height and starting y, so they too stand on the floor, but
	/// at 0.4 they are wider than the player's 0.3.
	/// </summary>
	private static GameObject Enemy(string name, float x)
	{
		GameObject enemy = Make(name, x, 0.655f);
		enemy.AddComponent<Rigidbody2D>().freezeRotation = true;
		enemy.AddComponent<CapsuleCollider2D>().size = new Vector2(0.4f, 1.31f);
		enemy.AddComponent<SpriteRenderer>().sprite = Art(name);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		return enemy;
	}

	// Blank placeholders for the art and the sound
	private static Sprite Art(string name) => new Sprite { name = name };

	private static AudioClip Sound(string name, float length) => new AudioClip { name = name, length = length };
}
