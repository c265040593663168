// The start: does Unity's part for level 6 frame by frame (the scene, the player's mouse, the
// trigger, collision and animation messages) and prints a line a step with what the scripts
// computed, beside their own Debug.Log lines.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Say(string line) { Console.WriteLine("== " + line); }
	/// <summary>
	/// Newlines become " / " so each text fits on one printed line.
	/// </summary>
	static string Text(GameObject g) { return g.GetComponent<TextMesh>().text.Replace("\n", " / "); }
	static string Ads() { return string.Join(", ", MoPubAds.calls); }
	/// <summary>
	/// Child 0 of an enemy or deer is its animated model.
	/// </summary>
	static Animation Anim(Component c) { return c.transform.GetChild(0).GetComponent<Animation>(); }
	static Vector3 Facing(Transform t) { return t.rotation * Vector3.forward; }

	static void Main()
	{
		// A fixed seed makes the random numbers, and so the printed lines, the same on every run.
		UnityEngine.Random.InitState(6);
		var l = Level.Build();
		var metro = GameObject.Find("Metro").transform;
		var poles = GameObject.FindGameObjectsWithTag("LightPole");
		Vector3 metroAt = metro.position;
		Host.Frame(Level.Step);
		Say($"1. HUD started: reward {Text(GameObject.Find("text_reward"))}; objective '{Text(l.objectivePanel.transform.GetChild(0).gameObject)}'; bar '{Text(GameObject.Find("ObjectiveTextOnBar"))}'");
		Say($"light poles with a collider: {poles.Count(p => p.GetComponent<BoxCollider>() != null)} of {poles.Length}; pause button shown: {l.pauseButton.activeSelf}; ads: {Ads()}");
		Host.Run(1.5f);
		// Taken after 1.55 s of game time, one frame plus 1.5 s; the next read is 3 s later.
		float panelIn = l.objectivePanel.transform.localPosition.x;
		Host.Run(3f);
		Say($"objective panel x: 20 -> {panelIn:F2} at 1.5 s -> {l.objectivePanel.transform.localPosition.x:F2} at 4.5 s; metro moved {Vector3.Distance(metroAt, metro.position):F1} (paused)");
		// begin_button is found only while the objective dialog is active.
		l.Click("begin_button");
		Say($"Begin clicked: objective dialog shown {l.objectiveDialog.activeSelf}, pause button shown {l.pauseButton.activeSelf}, police controls shown {l.controller.activeSelf}");
		l.Press(l.pauseButton);
		// Held for 0.4 s so the pressed scale can be read before the release.
		Host.Run(0.4f);
		float pressed = l.pauseButton.transform.localScale.x;
		l.Release();
		Host.Frame(Level.Step);
		Say($"Pause clicked: button scale 1 -> {pressed:F2} while held; time scale {Time.timeScale}, paused {GameConstants.isGamePaused}, pause dialog shown {l.pauseDialog.activeSelf}, enemy clip speed {Anim(l.standAndFire)["Walk"].speed}");
		l.Click("pause_resume_button");
		Host.Run(0.5f);
		Say($"Resume clicked: time scale {Time.timeScale}, paused {GameConstants.isGamePaused}, pause dialog shown {l.pauseDialog.activeSelf}, pause button scale {l.pauseButton.transform.localScale.x:F2}, enemy clip speed {Anim(l.standAndFire)["Walk"].speed}");

		// The police man's controller holds him at the firing point; the player's shooting code
		// (neither is in this project) marks that he fired.
		l.policeMan.GetComponent<hoMove>().Pause();
		l.player.playerisfiring = true;
		Vector3 jeepAt = l.jeep.transform.position;
		// The police man has a BoxCollider, which Enter passes to the zone's trigger.
		Level.Enter(l.entrance, l.policeMan);
		Host.Frame(Level.Step);
		var runner = l.runAndFire.GetComponent<hoMove>();
		Say($"2. Entrance entered: StandAndFire plays Firing {Anim(l.standAndFire).IsPlaying("Firing")}, faces {Facing(l.standAndFire.transform)}; RunAndFire speed {runner.speed}, stops [{string.Join(", ", runner.StopAtPoint)}], runs with {runner.walkAnim.name}");
		Host.Run(5f);
		Say($"after 5 s: RunAndFire plays Firing {Anim(l.runAndFire).IsPlaying("Firing")}; jeep drove {Vector3.Distance(jeepAt, l.jeep.transform.position):F1}, its gun faces {Facing(l.jeep.jeepFiringPoint.transform)}");
		var muzzle = l.standAndFire.GetComponent<EnemyFiring>().prefab_fireEffect;
		float health = l.player.health;
		int shots = 0;
		// At most 1200 frames, 60 s at 0.05 s each; the loop stops at the frame the player's
		// health first changes.
		for (int i = 0; i < 1200 && l.player.health == health; i++)
		{
			Host.Frame(Level.Step);
			shots += muzzle.activeSelf ? 1 : 0;
		}
		Say($"fire: StandAndFire's muzzle flashed {shots} times; a burst hit the player at {Time.time:F1} s: health {health} -> {l.player.health}");

		var bar = l.standAndFire.enemyHealthBar.transform;
		for (int hit = 1; hit <= 3; hit++)
		{
			// Cleared before each body hit so it does not count as a head shot.
			GameConstants.wasHeadShot = false;
			l.standAndFire.decreaseHealth();
			Say($"3. body hit {hit}: health {l.standAndFire.GetHealth()}, bar {bar.localScale.x:F2}");
		}
		l.standAndFire.isHitInBody = true;
		l.standAndFire.HitMe();
		Say($"StandAndFire dies: plays Death {Anim(l.standAndFire).IsPlaying("Death")}; kills {GameConstants.totalKills}, saved {PlayerPrefs.GetInt("TotalKills")}, player told {l.player.totalKills}");
		// Set before decreaseHealth, which with it empties the health in one hit, as the tests
		// check.
		GameConstants.wasHeadShot = true;
		l.runAndFire.decreaseHealth();
		l.runAndFire.isHitInHead = true;
		l.runAndFire.HitMe();
		Say($"head shot on RunAndFire: bar shown {l.runAndFire.transform.Find("enemyhealth").gameObject.activeSelf}, HEADSHOT shown {GameObject.Find("HeadshotLabel") != null}, plays Death {Anim(l.runAndFire).IsPlaying("Death")}; kills {GameConstants.totalKills}");
		l.jeep.killByBlast = true;
		l.jeep.HitMe();
		Say($"jeep blasted: {GameObject.Find("Explosion(Clone)")?.name} made, blast sound {l.jeep.blastAudio.GetComponent<AudioSource>().isPlaying}, plays JeepBlastRotation {Anim(l.jeep).IsPlaying("JeepBlastRotation")}; kills {GameConstants.totalKills}, player told {l.player.totalKills}");
		Host.Run(3f);
		Say($"3 s later: enemies left in the area {l.enemyArea.transform.childCount}, explosion gone {GameObject.Find("Explosion(Clone)") == null}");

		Level.Enter(l.followMe, l.policeMan);
		Host.Run(1f);
		Say($"4. Follow-me entered: swat men following {l.swat.All(s => s.FollowLeader)}, 1 s later {Vector3.Distance(l.swat[0].transform.position, l.swat[0].leader.position):F1} and {Vector3.Distance(l.swat[1].transform.position, l.swat[1].leader.position):F1} from their leader");
		Host.Run(1f);
		Say($"2 s after: follow-me zone gone {GameObject.Find("FollowMeZone") == null}");
		l.herd.SetActive(true);
		Vector3 deer2At = l.deer[1].transform.position;
		Host.Run(0.6f);
		Say($"deer herd runs: deer 1 at {l.deer[0].transform.position} (its point 1 away), deer 2 ran {Vector3.Distance(deer2At, l.deer[1].transform.position):F2} of 4; idle clip stopped {!Anim(l.deer[0]).IsPlaying("Run Loop")}");
		var deerModel = l.deer[0].transform.GetChild(0);
		deerModel.gameObject.SendMessage("DeerAnimationEvent", 0);
		GameConstants.wasHeadShot = false;
		l.deer[0].HitMe();
		Say($"deer shot after its clip's event: plays run_death {Anim(l.deer[0]).IsPlaying("run_death")}, mirrored x scale {deerModel.localScale.x}, texture {deerModel.Find("RedDeer").GetComponent<Renderer>().material.mainTexture.name}");
		l.pathMover.SetActive(true);
		Host.Run(0.3f);
		Vector3 onPath = l.pathMover.transform.position;
		Host.Run(1f);
		Say($"path mover: {onPath} after 0.3 s, {l.pathMover.transform.position} at the end");
		l.collisionMover.SetActive(true);
		Host.Run(0.1f);
		// One frame after the enter message, the position is taken twice, 0.1 s apart, to show the
		// mover held.
		l.collisionMover.SendMessage("OnCollisionEnter", new Collision());
		Host.Frame(Level.Step);
		Vector3 held = l.collisionMover.transform.position;
		Host.Run(0.1f);
		Vector3 stillHeld = l.collisionMover.transform.position;
		l.collisionMover.SendMessage("OnCollisionExit", new Collision());
		Host.Run(0.1f);
		Say($"collision mover: held at {held} and {stillHeld} while touching, {l.collisionMover.transform.position} after the exit");
		l.collisionMover.SetActive(false);

		l.player.isZoom = true;
		float policeZ = l.policeMan.transform.position.z;
		Level.Enter(l.exit, l.policeMan);
		Host.Run(1f);
		Say($"5. Exit entered with the area cleared: main camera on {l.mainCamera.GetComponent<Camera>().enabled}, police man camera on {l.policeCamera.GetComponent<Camera>().enabled}, firing point shown {l.policeMan.GetComponent<PlayerMovement>().firingPoint[1].activeSelf}, zoom {l.player.isZoom}, police man plays RunLoop {l.policeMan.GetComponent<Animation>().IsPlaying("RunLoop")} and walked {l.policeMan.transform.position.z - policeZ:F1}");

		// Cleared so Ads lists only the calls made by this step.
		MoPubAds.calls.Clear();
		// The pause dialog must be shown first: Find returns only active objects, so its buttons
		// are found only then.
		l.Click("PauseButton");
		l.Click("pause_restart_button");
		Say($"6. Pause, Restart: level asked for {Application.loadedLevel}, loading shown {l.loading.activeSelf}, paused {GameConstants.isGamePaused}, time scale {Time.timeScale}, ads: {Ads()}");
		MoPubAds.calls.Clear();
		l.Click("PauseButton");
		l.Click("pause_quit_button");
		Say($"Pause, Main menu: level asked for {Application.loadedLevelName}, MainMenuScript.ii {MainMenuScript.ii}, ads: {Ads()}");
	}
}
