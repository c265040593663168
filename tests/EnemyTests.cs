/*
 * xUnit tests that step the scene through Host.Frame in Level.Step frames and check the enemies'
 * behaviour. They cover when standing and running soldiers start firing and face the camera, how
 * firing bursts are timed and when they hurt the player, and how pausing changes clip speeds. They
 * also check that hits shrink health bars, that a kill is counted once before the body goes, and
 * that a blasted jeep explodes. Each test inherits its setup from Scene, and Shots counts the
 * frames on which a fire-effect object is active.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	/// <summary>
	/// A count equals the number of shots only while each flash stays active for a single frame,
	/// since every active frame adds one.
	/// </summary>
	static int Shots(GameObject muzzle, float seconds)
	{
		int shots = 0;
		// Rounding rather than truncating keeps seconds / Level.Step from losing a frame when the
		// float quotient falls just under a whole number.
		for (int i = (int)Math.Round(seconds / Level.Step); i > 0; i--)
		{
			Host.Frame(Level.Step);
			// activeSelf reads the object's own flag, so a flash under an inactive parent still
			// counts.
			shots += muzzle.activeSelf ? 1 : 0;
		}
		return shots;
	}

	[Fact]
	public void StandAndFireWaitsForPlayerFireAndZoneThenTurnsAndFires()
	{
		Host.Frame(Level.Step);
		// A second of player fire with no one entered, then entry with fire off: neither alone may
		// start the Firing clip.
		l.player.playerisfiring = true;
		Run(1);
		l.player.playerisfiring = false;
		Level.Enter(l.entrance, l.policeMan);
		Run(1);
		Assert.False(Anim(l.standAndFire).IsPlaying("Firing"));
		l.player.playerisfiring = true;
		Host.Frame(Level.Step);
		// The position is taken on the first firing frame, so the check after a further second
		// shows the soldier stays in place while firing.
		Vector3 at = l.standAndFire.transform.position;
		Assert.True(Anim(l.standAndFire).IsPlaying("Firing"));
		Faces(l.standAndFire.transform, l.mainCamera.transform);
		Run(1);
		Near(at, l.standAndFire.transform.position);
	}

	[Fact]
	public void RunAndFireRunsThenFiresAfterFiveSeconds()
	{
		Fire();
		Host.Frame(Level.Step);
		var move = l.runAndFire.GetComponent<hoMove>();
		// The frame above lets hoMove's Start resize StopAtPoint to one entry per waypoint; three
		// zeros mean three waypoints with no wait at any.
		Assert.Equal(new float[] { 0, 0, 0 }, move.StopAtPoint);
		Assert.Equal(7, move.speed);
		Assert.Equal("RunLoop", move.walkAnim.name);
		// 4.9 s and then 0.2 s more put the two checks on either side of the five-second mark.
		Run(4.9f);
		Assert.False(l.runAndFire.firing);
		Run(0.2f);
		Assert.True(l.runAndFire.firing);
		Assert.True(Anim(l.runAndFire).IsPlaying("Firing"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RunAndFireHitWithinFiveSecondsDoesNotFire(bool killed)
	{
		Fire();
		Run(4);
		// The body hit lands at 4 s, before the five-second mark, and the further 1.5 s passes
		// that mark with no firing in either case.
		l.runAndFire.isHitInBody = true;
		if (killed)
			l.runAndFire.HitMe();
		Run(1.5f);
		Assert.False(l.runAndFire.firing);
		Assert.False(Anim(l.runAndFire).IsPlaying("Firing"));
	}

	[Fact]
	public void StandFires()
	{
		l.standAndFire.enemyType = Enemy.EnemyType.Stand;
		Fire();
		Host.Frame(Level.Step);
		Assert.True(Anim(l.standAndFire).IsPlaying("Firing"));
		Faces(l.standAndFire.transform, l.mainCamera.transform);
	}

	[Fact]
	public void JeepAimsItsFiringPoint()
	{
		Fire();
		Run(1);
		Faces(l.jeep.jeepFiringPoint.transform, l.mainCamera.transform);
	}

	[Theory]
	[InlineData(6, 0f)]
	[InlineData(9, 1f)]
	public void PauseStopsClipsExceptOnLevelsNineAndTen(int level, float pausedSpeed)
	{
		// Level 6 sets every clip to speed 0 while paused and level 9 keeps it at 1; one frame
		// after unpausing, all clips are back at 1.
		GameConstants.levelNo = level;
		Host.Frame(Level.Step);
		GameConstants.isGamePaused = true;
		Host.Frame(Level.Step);
		Assert.All(Anim(l.standAndFire).Cast<AnimationState>(), s => Assert.Equal(pausedSpeed, s.speed));
		GameConstants.isGamePaused = false;
		Host.Frame(Level.Step);
		Assert.All(Anim(l.standAndFire).Cast<AnimationState>(), s => Assert.Equal(1f, s.speed));
	}

	[Fact]
	public void BurstsComeOnTheTimers()
	{
		Fire();
		var muzzle = l.standAndFire.GetComponent<EnemyFiring>().prefab_fireEffect;
		// A 2 s start delay and a 1 s gap, ten shots a second apart, then the 10 s delay.
		Assert.Equal(0, Shots(muzzle, 3));
		// The four windows cover 0–3 s, 3–12.5 s, 12.5–23 s and 23–24 s of play.
		Assert.Equal(10, Shots(muzzle, 9.5f));
		Assert.Equal(0, Shots(muzzle, 10.5f));
		Assert.Equal(1, Shots(muzzle, 1));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BurstsHurtThePlayerOnlyWhileFireIsEnabled(bool enabled)
	{
		Fire();
		Run(3);
		// The switch comes at 3 s, before the first flash, which the burst test places after 3 s;
		// a minute of bursts then lowers health from 100 only when fire is enabled.
		GameConstants.isFireEnabled = enabled;
		Run(60);
		Assert.Equal(enabled, l.player.health < 100);
	}

	[Fact]
	public void ADeadEnemyStopsFiring()
	{
		Fire();
		Run(3.5f);
		l.standAndFire.isHitInBody = true;
		// The kill at 3.5 s falls inside the first burst, where 1.9 s would otherwise hold at
		// least one shot.
		l.standAndFire.HitMe();
		Assert.Equal(0, Shots(l.standAndFire.GetComponent<EnemyFiring>().prefab_fireEffect, 1.9f));
	}

	[Fact]
	public void BodyHitsShrinkTheBarAndAHeadShotHidesIt()
	{
		Host.Frame(Level.Step);
		var bar = l.standAndFire.enemyHealthBar.transform;
		// Each body hit takes a third off the bar's x scale, and a fourth hit leaves it at 0
		// rather than below.
		foreach (float scale in new[] { 0.667f, 0.333f, 0f, 0f })
		{
			l.standAndFire.decreaseHealth();
			Assert.Equal(scale, bar.localScale.x, 3);
		}
		// With wasHeadShot set, a single decreaseHealth takes the other soldier straight to 0
		// health and hides its bar.
		GameConstants.wasHeadShot = true;
		l.runAndFire.decreaseHealth();
		Assert.Equal(0, l.runAndFire.GetHealth());
		Assert.False(l.runAndFire.transform.Find("enemyhealth").gameObject.activeSelf);
	}

	[Fact]
	public void EachEnemyTurnsItsOwnHealthBar()
	{
		Run(0.1f);
		Faces(l.standAndFire.transform.Find("enemyhealth"), l.mainCamera.transform);
		Faces(l.runAndFire.transform.Find("enemyhealth"), l.mainCamera.transform);
	}

	[Theory]
	[InlineData("head", 2f)]
	[InlineData("body", 2f)]
	[InlineData("blast", 3f)]
	public void AShotSoldierDiesIsCountedOnceAndGoes(string by, float lifetime)
	{
		Host.Frame(Level.Step);
		var enemy = l.standAndFire;
		GameConstants.wasHeadShot = enemy.isHitInHead = by == "head";
		enemy.isHitInBody = by == "body";
		enemy.killByBlast = by == "blast";
		// HitMe is called twice so the kill counts below show that a second hit on a dead soldier
		// adds nothing.
		enemy.HitMe();
		enemy.HitMe();
		Assert.True(Anim(enemy).IsPlaying("Death"));
		Assert.False(enemy.transform.Find("enemyhealth").gameObject.activeSelf);
		Assert.Equal(by == "head", GameObject.Find("HeadshotLabel") != null);
		// The kill clears wasHeadShot again, and only a head shot leaves a HeadshotLabel to find.
		Assert.False(GameConstants.wasHeadShot);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(1, l.player.totalKills);
		// The checks sit 0.1 s either side of the lifetime, 2 s for head or body and 3 s for a
		// blast; the stub's bool conversion turns false once the object is destroyed.
		Run(lifetime - 0.1f);
		Assert.True(enemy);
		Run(0.2f);
		Assert.False(enemy);
		Assert.Equal(2, l.enemyArea.transform.childCount);
	}

	[Fact]
	public void ABlastedJeepExplodesAndGoes()
	{
		Host.Frame(Level.Step);
		l.jeep.HitMe();
		// Instantiate names a copy after its original plus "(Clone)", which is how the explosion
		// is found.
		var explosion = GameObject.Find("Explosion(Clone)");
		Assert.True(explosion);
		Assert.True(l.jeep.blastAudio.GetComponent<AudioSource>().isPlaying);
		Assert.True(Anim(l.jeep).IsPlaying("JeepBlastRotation"));
		Assert.Equal(1, l.player.totalKills);
		// The jeep is gone after 2.1 s, and the explosion a second after that.
		Run(2.1f);
		Assert.False(l.jeep);
		Run(1);
		Assert.False(explosion);
	}
}
