/*
 * Tests drive the level through whole frames with Host and check what its scene code does:
 * entrance and exit triggers, the follow-me trigger, deer, the two movers and player damage. Each
 * test gets a fresh level and random seed from Scene, but GameConstants is static and shared
 * between tests.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	[Fact]
	public void EntranceLetsInOnlyThePlayerOrPoliceMan()
	{
		Host.Frame(Level.Step);
		Vector3 jeepAt = l.jeep.transform.position;
		var stranger = new GameObject("Stranger");
		stranger.AddComponent<BoxCollider>();
		// Without the Player tag the stranger is turned away, so no enemy flags entry.
		Level.Enter(l.entrance, stranger);
		Assert.False(l.standAndFire.enterInArea);
		// The same object gets in once tagged, and every Enemy in the area must flag it, not only
		// standAndFire.
		stranger.tag = "Player";
		Level.Enter(l.entrance, stranger);
		Assert.All(l.enemyArea.GetComponentsInChildren<Enemy>(), e => Assert.True(e.enterInArea));
		Run(1);
		// Entry also sets the jeep moving more than 3 units within a second.
		Assert.True(Vector3.Distance(jeepAt, l.jeep.transform.position) > 3);
	}

	[Fact]
	public void LeavingWithAnEnemyAliveFailsTheMission()
	{
		Fire();
		// Fire leaves every enemy alive, so leaving counts as a wrong kill, not a time-up.
		Level.Enter(l.exit, l.policeMan);
		Assert.True(GameConstants.isGameOver && GameConstants.isWrongKilled);
		Assert.False(GameConstants.isTimeUp || l.player.playerisfiring);
		Assert.True(Anim(l.standAndFire).IsPlaying("Idle"));
		Assert.True(l.mainCamera.GetComponent<Camera>().enabled);
	}

	[Theory]
	[InlineData(6, true)]
	[InlineData(5, false)]
	public void LeavingAClearedAreaHandsOverToThePoliceManFromLevelSix(int level, bool handedOver)
	{
		GameConstants.levelNo = level;
		Host.Frame(Level.Step);
		// Destroy takes effect at the end of the frame, so the area is empty only after the next
		// Host.Frame.
		foreach (var enemy in l.enemyArea.GetComponentsInChildren<Enemy>())
			UnityEngine.Object.Destroy(enemy.gameObject);
		// With its path mover paused, any forward move of the police man must come from the
		// handover.
		l.policeMan.GetComponent<hoMove>().Pause();
		l.player.isZoom = true;
		Host.Frame(Level.Step);
		float z = l.policeMan.transform.position.z;
		Level.Enter(l.exit, l.policeMan);
		Run(1);
		Assert.False(GameConstants.isGameOver);
		Assert.Equal(!handedOver, l.mainCamera.GetComponent<Camera>().enabled);
		Assert.Equal(handedOver, l.policeCamera.GetComponent<Camera>().enabled);
		Assert.Equal(handedOver, l.policeMan.GetComponent<PlayerMovement>().firingPoint[1].activeSelf);
		Assert.Equal(handedOver, !l.player.isZoom);
		Assert.Equal(handedOver, l.policeMan.GetComponent<Animation>().IsPlaying("RunLoop"));
		Assert.Equal(handedOver, l.policeMan.transform.position.z > z + 3);
	}

	[Fact]
	public void FollowMeSendsTheSwatToTheirLeaderAndGoes()
	{
		Host.Frame(Level.Step);
		Level.Enter(l.followMe, l.policeMan);
		// The follow-me trigger is still there at 1.9 seconds and gone by 2.1, so it clears about
		// two seconds after entry.
		Run(1.9f);
		Assert.True(l.followMe);
		Run(0.2f);
		Assert.False(l.followMe);
		Run(5);
		Assert.All(l.swat, s => Near(s.leader.position, s.transform.position));
	}

	[Fact]
	public void DeerRunToTheirPointsAtSpeedTwoFromWhereTheyStand()
	{
		l.herd.SetActive(true);
		Vector3 start = l.deer[1].transform.position;
		Run(0.1f);
		Assert.False(Anim(l.deer[0]).IsPlaying("Run Loop"));
		Run(0.5f);
		Near(new Vector3(61, 0, 0), l.deer[0].transform.position);
		// One unit in 0.6 seconds at speed two is 0.5 seconds of running, so the first 0.1 seconds
		// are spent standing.
		Assert.Equal(1f, Vector3.Distance(start, l.deer[1].transform.position), 2);
		Run(1.5f);
		Near(new Vector3(60, 0, 9), l.deer[1].transform.position);
	}

	[Theory]
	[InlineData(false, "Images/deerwounded")]
	[InlineData(true, null)]
	public void ADeerShotAfterItsClipEventDiesByRunDeath(bool headShot, string texture)
	{
		l.herd.SetActive(true);
		Run(0.1f);
		var model = l.deer[0].transform.GetChild(0);
		// The clip event comes first, since the dying path under test is the one taken after it.
		model.gameObject.SendMessage("DeerAnimationEvent", 0);
		GameConstants.wasHeadShot = headShot;
		Vector3 at = model.position;
		l.deer[0].HitMe();
		Host.Frame(Level.Step);
		// The model stays where it died, give or take the frame's run.
		Assert.True(Vector3.Distance(at, model.position) < 0.5f);
		Assert.True(model.GetComponent<Animation>().IsPlaying("run_death"));
		Assert.Equal(-1, model.localScale.x);
		// A body shot swaps in the wounded texture, while a head shot leaves the material with no
		// main texture.
		Assert.Equal(texture, model.Find("RedDeer").GetComponent<Renderer>().material.mainTexture?.name);
	}

	[Fact]
	public void PathMoverFollowsItsPathInOrderAndHolds()
	{
		l.pathMover.SetActive(true);
		// The mover passes its points in order, then stays at the last.
		Run(0.25f);
		Near(new Vector3(-30, 0, 0), l.pathMover.transform.position);
		Run(0.5f);
		Near(new Vector3(-20, 0, 10), l.pathMover.transform.position);
		Run(1);
		Near(new Vector3(-20, 0, 20), l.pathMover.transform.position);
	}

	[Fact]
	public void CollisionMoverIsHeldWhileTouchingAndGoesOnAfter()
	{
		l.collisionMover.SetActive(true);
		Host.Frame(Level.Step);
		Vector3 free = l.collisionMover.transform.position;
		// A bare Collision is enough, since the message is sent directly and no physics contact is
		// needed.
		l.collisionMover.SendMessage("OnCollisionEnter", new Collision());
		Run(0.15f);
		Near(free, l.collisionMover.transform.position);
		l.collisionMover.SendMessage("OnCollisionExit", new Collision());
		Host.Frame(Level.Step);
		Near(free + Vector3.forward, l.collisionMover.transform.position);
	}

	[Fact]
	public void PlayerHitsTakeHealthUntilTheMissionFails()
	{
		l.player.playerisfiring = true;
		for (int i = 0; i < 9; i++)
			l.player.DoDamage();
		Assert.Equal(10, l.player.health);
		Assert.False(GameConstants.isGameOver);
		// The tenth hit ends the mission and stops the player firing.
		l.player.DoDamage();
		Assert.True(GameConstants.isGameOver);
		Assert.False(l.player.playerisfiring);
	}
}
