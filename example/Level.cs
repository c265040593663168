// The example's scene: level 6's objects as its scene would hold them, with the names, tags,
// children and components that the scripts look up, and what the level menu and the inspector
// set. The tests build their scenes with it too.
using UnityEngine;

public class Level
{
	/// <summary>
	/// Length of one frame in seconds, 20 frames a second; Press, Release and the tests step by it,
	/// so a click takes two frames, 0.1 s.
	/// </summary>
	public const float Step = 0.05f;

	public GameObject pauseButton, objectiveDialog, pauseDialog, objectivePanel, controller, loading;
	public GameObject mainCamera, policeCamera, policeMan, enemyArea, entrance, exit, followMe, herd, pathMover, collisionMover;
	public Camera hudCamera;
	public FPS player;
	public Enemy standAndFire, runAndFire, jeep;
	public Enemy[] deer;
	public Swat[] swat;

	public static Level Build()
	{
		Host.Clear();
		// Prefs are wiped so the saved TotalKills starts from nothing; the tests expect it to read
		// 1 after one kill.
		PlayerPrefs.DeleteAll();
		MoPubAds.calls.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.loadedLevel = 6;
		Application.loadedLevelName = "Level6";
		Screen.SetResolution(960, 640, false);
		// Reset comes before levelNo and totalKills are set, so these two keep the values given
		// here.
		GameConstants.Reset();
		GameConstants.levelNo = 6;
		GameConstants.totalKills = 0;
		var level = new Level();
		// The world is built before the HUD because BuildHud hands policeMan to GUIcontrol, and
		// policeMan stays null until BuildWorld runs.
		level.BuildWorld();
		level.BuildHud();
		return level;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static TextMesh Text(string name, GameObject parent) { return Make(name, parent).AddComponent<TextMesh>(); }

	// The first clip is the default one, playing at load.
	static Animation Animate(GameObject model, params string[] clips)
	{
		var anim = model.AddComponent<Animation>();
		foreach (var clip in clips)
			anim.AddClip(new AnimationClip { name = clip }, clip);
		// clips must hold at least one name; clips[0] on an empty list throws.
		anim.clip = anim.GetClip(clips[0]);
		anim.Play(clips[0]);
		return anim;
	}

	static hoMove Route(GameObject mover, params Vector3[] points)
	{
		var path = Make(mover.name + "Path");
		foreach (var p in points)
			Make("Waypoint", path, p.x, p.y, p.z);
		// AddComponent runs Awake at once on an active object, so path is set only after hoMove's
		// Awake.
		var move = mover.AddComponent<hoMove>();
		move.path = path.transform;
		return move;
	}

	// A HUD button: sprite, collider and DialogButton, sized before its Awake fits it to the screen.
	public static DialogButton Button(string name, GameObject parent, float x, float y, float width = 1)
	{
		var b = Make(name, parent, x, y);
		b.transform.localScale = new Vector3(width, 1, 1);
		b.AddComponent<SpriteRenderer>();
		b.AddComponent<BoxCollider>();
		return b.AddComponent<DialogButton>();
	}

	void BuildHud()
	{
		// The HUD sits at x 100, apart from the world, whose objects lie within x -40 to 61.
		var hud = Make("HUD", null, 100);
		hudCamera = Make("HUDCamera", hud, 0, 0, -10, "HUDCamera").AddComponent<Camera>();
		pauseButton = Button("PauseButton", hud, 6, 4).gameObject;
		objectiveDialog = Make("ObjectiveDialog", hud);
		Button("begin_button", objectiveDialog, 0, -3, 2);
		Text("objective_text", objectiveDialog);
		pauseDialog = Make("PauseDialog", hud);
		Button("pause_resume_button", pauseDialog, -3, 0);
		Button("pause_restart_button", pauseDialog, 0, 0);
		Button("pause_quit_button", pauseDialog, 3, 0);
		Text("pause_objective_text", pauseDialog);
		Text("ObjectiveTextOnBar", hud);
		Text("text_reward", hud);
		objectivePanel = Make("PoliceManObjective", hud, 20, 2);
		Text("PoliceManObjectiveText", objectivePanel);
		controller = Make("PoliceManControler", hud);
		Make("Joystick", controller);
		controller.SetActive(false);
		loading = Make("LoadingBackground", hud);
		var headshotText = Make("HeadshotText", hud);
		headshotText.AddComponent<MeshRenderer>();

		// GUIcontrol is added after the dialogs, buttons and texts, so they already exist when its
		// Awake runs at AddComponent; its fields are set only after that Awake.
		var control = Make("GUI", hud);
		control.AddComponent<AudioSource>();
		var gui = control.AddComponent<GUIcontrol>();
		gui.gamePauseDialog = pauseDialog;
		gui.gameObjectiveDialog = objectiveDialog;
		gui.PoliceManControler = controller;
		gui.PoliceMan = policeMan;
		gui.policeManObjectiveDialog = objectivePanel;
		gui.buttonAudio = new AudioClip();
		gui.healthDemageEffect = Make("HealthDamageEffect", hud);
		gui.scopeChild = Make("Scope", hud);
		gui.LoadingBackground = loading;
		gui.HeahShotText = headshotText;
	}

	void BuildWorld()
	{
		mainCamera = Make("Main Camera", null, 0, 1.5f, -5);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<GamePlay>();
		// The player object takes the selected weapon's name and moves with the main camera as its
		// child.
		player = Make(GameConstants.SelectedWeaponName, mainCamera).AddComponent<FPS>();
		policeCamera = Make("PoliceManCamera", null, 0, 3, -8, "PoliceCamera");
		policeCamera.AddComponent<Camera>().enabled = false;

		policeMan = Make("PoliceMan", null, 0, 0, -4, "PoliceMan");
		policeMan.AddComponent<BoxCollider>();
		Animate(policeMan, "Idle", "RunLoop");
		Route(policeMan, new Vector3(0, 0, -2), new Vector3(0, 0, 30));
		var movement = policeMan.AddComponent<PlayerMovement>();
		movement.firingPoint = new[] { Make("FiringPoint1"), Make("FiringPoint2") };
		movement.firingPoint[0].SetActive(false);
		movement.firingPoint[1].SetActive(false);
		movement.currentFiringPoint = 1;

		Make("HeadshotLabel", Make("HeadshotText2")).SetActive(false);
		Make("Timer", null, 0, 0, 0, "Timer").AddComponent<Timer>();
		Make("FireTimer", null, 0, 0, 0, "fireTimer").AddComponent<Timer>();
		Route(Make("Metro", null, -30, 0, 60, "Metro"), new Vector3(30, 0, 60));
		for (int i = 0; i < 4; i++)
			Make("LightPole" + i, null, -12 + 8 * i, 0, 12, "LightPole");

		enemyArea = Make("EnemyArea");
		standAndFire = Soldier("Terrorist1", Enemy.EnemyType.StandAndFire, -4, 20);
		runAndFire = Soldier("Terrorist2", Enemy.EnemyType.RunAndFire, 4, 22);
		jeep = MakeEnemy("Jeep", Enemy.EnemyType.Jeep, 12, 30, "Drive", "JeepBlastRotation");
		jeep.gameObject.AddComponent<Rigidbody>();
		jeep.jeepFiringPoint = Make("JeepFiringPoint", jeep.gameObject, 0, 2, 0);
		jeep.blastAudio = Make("BlastAudio", jeep.gameObject);
		jeep.blastAudio.AddComponent<AudioSource>();
		// The explosion template is parked 50 below the ground; a blast copies it as
		// Explosion(Clone).
		jeep.prefeb_explosion = Make("Explosion", null, 0, -50);
		jeep.CustomForce = 500;
		jeep.GetComponent<hoMove>().onStart = false;

		entrance = Make("EntranceZone", null, 0, 0, 2);
		entrance.AddComponent<EnteranceTigger>().enemyArea = enemyArea;
		exit = Make("ExitZone", null, 0, 0, 28);
		var exitTrigger = exit.AddComponent<ExitTrigger>();
		exitTrigger.enemyArea = enemyArea;
		exitTrigger.mainCamera = mainCamera;
		followMe = Make("FollowMeZone", null, 0, 0, 40);
		followMe.AddComponent<AudioSource>();
		var follow = followMe.AddComponent<FollowMe>();
		follow.followToYourLeader = new AudioClip();
		var leader = Make("SwatLeader", null, 10, 0, 46).transform;
		swat = new Swat[2];
		follow.AllSwatMan = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			swat[i] = Make("SwatMan" + i, null, 4 + 2 * i, 0, 40).AddComponent<Swat>();
			swat[i].leader = leader;
			follow.AllSwatMan[i] = swat[i].transform;
		}

		// The parts below are switched on when the play reaches them.
		herd = Make("DeerHerd", null, 50);
		var herdMovement = herd.AddComponent<DeerMovementScript>();
		// Each deer's world position is the herd's x 50 plus its own: (60, 0, 0) and (60, 0, 5),
		// so movePos lies 1 and 4 away.
		deer = new[] { Deer("Deer1", 10, 0), Deer("Deer2", 10, 5) };
		herdMovement.deers = new[] { deer[0].transform, deer[1].transform };
		herdMovement.movePos = new[] { new Vector3(61, 0, 0), new Vector3(60, 0, 9) };
		// The herd is switched off only after the deer are built, so their scripts have already
		// woken.
		herd.SetActive(false);

		var pathObject = Make("MoverPath");
		foreach (var p in new[] { new Vector3(-40, 0, 0), new Vector3(-20, 0, 0), new Vector3(-20, 0, 20) })
			Make("Waypoint", pathObject, p.x, p.y, p.z);
		pathMover = Make("PathMover", null, -40);
		pathMover.AddComponent<CustomPath>().pathObject = pathObject;
		pathMover.SetActive(false);
		collisionMover = Make("CollisionMover", null, -40, 0, 30);
		collisionMover.AddComponent<CollisionScript>();
		collisionMover.SetActive(false);
	}

	Enemy Soldier(string name, Enemy.EnemyType type, float x, float z)
	{
		var enemy = MakeEnemy(name, type, x, z, "Walk", "Idle", "RunLoop", "Firing", "Death");
		var move = enemy.GetComponent<hoMove>();
		// One stop value for each of the three waypoints MakeEnemy gives the route.
		move.StopAtPoint = new float[] { 1, 1, 1 };
		move.walkAnim = enemy.transform.GetChild(0).GetComponent<Animation>().GetClip("Walk");
		return enemy;
	}

	// Child 0 is the animated model, child 1 the enemy camera, then the health bar.
	Enemy MakeEnemy(string name, Enemy.EnemyType type, float x, float z, params string[] clips)
	{
		var g = Make(name, enemyArea, x, 0, z);
		var model = Make("Model", g);
		Animate(model, clips);
		model.AddComponent<Rigidbody>();
		model.AddComponent<SphereCollider>();
		Make("EnemyCamera", g).SetActive(false);
		var health = Make("enemyhealth", g, 0, 2.5f);
		// Three waypoints stepping 3 along x and -4 along z; Terrorist1 at (-4, 20) gets (-1, 16),
		// (2, 12), (5, 8).
		Route(g, new Vector3(x + 3, 0, z - 4), new Vector3(x + 6, 0, z - 8), new Vector3(x + 9, 0, z - 12));
		// Enemy and EnemyFiring come after the children and the route, so these exist when their
		// Awake runs.
		var enemy = g.AddComponent<Enemy>();
		enemy.enemyType = type;
		enemy.currentAnimation_ = Enemy.CurrentAnimation.Walk;
		enemy.target_fps = mainCamera.transform;
		enemy.enemyHealthBar = Make("HealthBar", health);
		var firing = g.AddComponent<EnemyFiring>();
		firing.prefab_fireEffect = Make("FireEffect", g, 0, 1.5f, 0.5f);
		firing.fireAudio = Make("FireAudio", g);
		firing.fireAudio.AddComponent<AudioSource>();
		return enemy;
	}

	Enemy Deer(string name, float x, float z)
	{
		var g = Make(name, herd, x, 0, z);
		var model = Make("DeerModel", g);
		Animate(model, "Run Loop", "Jump", "run_death");
		model.AddComponent<Rigidbody>();
		model.AddComponent<DeerAnimator>();
		model.AddComponent<DeerAnimationScript>();
		Make("RedDeer", model).AddComponent<MeshRenderer>();
		var enemy = g.AddComponent<Enemy>();
		enemy.enemyType = Enemy.EnemyType.none;
		enemy.currentAnimation_ = Enemy.CurrentAnimation.Idle;
		enemy.target_fps = mainCamera.transform;
		return enemy;
	}

	// The player's mouse over a HUD button, a frame for each edge.
	public void Press(GameObject button)
	{
		Input.mousePosition = hudCamera.WorldToScreenPoint(button.transform.position);
		Input.SetMouseButton(0, true);
		Host.Frame(Step);
	}

	public void Release()
	{
		Input.SetMouseButton(0, false);
		Host.Frame(Step);
	}

	public void Click(string button)
	{
		Press(GameObject.Find(button));
		Release();
	}

	// What Unity's physics would send when the other object's collider enters the zone.
	public static void Enter(GameObject zone, GameObject other) { zone.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
}
