/*
 * Checks island world behaviour by moving the player or setting objects directly and then stepping
 * frames. It covers bounce pads, fall and trench respawns, ice, snow zones, one-time dialogue, the
 * snowball, sheep sounds, sharks, the hose and growables, cameras, the moving platform, scrolling
 * textures, fireflies and the quit menus. Timings use Play.Seconds at 60 frames per second. Some
 * expected values take one frame, 1/60, off Time.time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using Object = UnityEngine.Object;

public class IslandWorldTests
{
	/// <summary>
	/// The player is looked up on each use, so it stays valid after a scene reload.
	/// </summary>
	static Transform Player => Play.Find("Player").transform;

	/// <summary>
	/// Puts the player at (0, 1, 0), the respawn point checked elsewhere, and steps a frame so
	/// leaving a zone takes effect before the next assert.
	/// </summary>
	static void MoveOut()
	{
		Player.position = new Vector3(0, 1, 0);
		Play.Frames(1);
	}

	[Fact]
	public void PadsLaunchThePlayerHigherFromBlueToRedToGreen()
	{
		Play.Island();
		float last = 0;
		foreach (var pad in new[] { "Bounce1", "Bounce2", "Bounce3" })
		{
			Play.MoveInto("Player", pad);
			Assert.Equal(1, Play.Sounds("bounce"));
			// After 72 frames, each launch must have carried the player higher than the pad before
			// it.
			Play.Seconds(1.2f);
			Assert.True(Player.position.y > last);
			last = Player.position.y;
		}
	}

	[Fact]
	public void FallingOrATrenchFadesOutAndRespawnsOnce()
	{
		Play.Island();
		// Dropping to y -60 counts as a fall. Within 30 frames the death sound plays and the
		// respawn screen is more than half shown, and 36 frames later the player is back at (0, 1,
		// 0).
		Player.position = new Vector3(5, -60, 5);
		Play.Seconds(0.5f);
		Assert.Equal(1, Play.Sounds("death"));
		Assert.True(Play.Alpha("RespawnScreen") > 0.5f);
		Play.Seconds(0.6f);
		Assert.Equal(new Vector3(0, 1, 0), Player.position);
		Assert.Equal(1, Play.Sounds("respawn"));
		Play.Seconds(1);
		Assert.Equal(0, Play.Alpha("RespawnScreen"));
		// The trench gives the same death and respawn, checked 66 frames later.
		Play.MoveInto("Player", "trench");
		Assert.Equal(1, Play.Sounds("death"));
		Play.Seconds(1.1f);
		Assert.Equal(new Vector3(0, 1, 0), Player.position);
	}

	[Fact]
	public void IceIsSlipperyOnlyWhileStandingOnIt()
	{
		Play.Island();
		var c = Play.Get<FirstPersonController>("Player");
		Play.MoveInto("Player", "iceplatform");
		Assert.True(c.touchingice);
		MoveOut();
		Assert.False(c.touchingice);
	}

	[Fact]
	public void SnowZonesSnowOnlyWhileInside()
	{
		Play.Island();
		foreach (var (zone, snow) in new[] { ("snowzone", "snow"), ("reversesnowzone", "reversedsnow") })
		{
			Play.MoveInto("Player", zone);
			Assert.True(Play.Get<ParticleSystem>(snow).isPlaying);
			MoveOut();
			Assert.False(Play.Get<ParticleSystem>(snow).isPlaying);
		}
	}

	[Fact]
	public void DialoguePlaysOnlyOnTheFirstEntry()
	{
		Play.Island();
		Play.MoveInto("Player", "dialoguetrigger");
		Assert.Equal(1, Play.Sounds("dialogue"));
		MoveOut();
		// The wait lets the first dialogue sound fall out of the one-second window in Play.Sounds,
		// so a count of 0 means no replay.
		Play.Seconds(1);
		Play.MoveInto("Player", "dialoguetrigger");
		Assert.Equal(0, Play.Sounds("dialogue"));
	}

	[Fact]
	public void SnowballGrowsWhileRollingAndResetsBelow156()
	{
		Play.Island();
		var ball = Play.Find("snowball").transform;
		Play.Seconds(2);
		// Two seconds of rolling grow the snowball to between 1.85 and 1.95.
		Assert.InRange(ball.localScale.x, 1.85f, 1.95f);
		// Set to 5, the ball keeps that scale for a frame. Within 3.5 seconds it is reset below 2
		// and sits above y 290.
		ball.localScale = Vector3.one * 5;
		Play.Frames(1);
		Assert.Equal(5, ball.localScale.x);
		Play.Seconds(3.5f);
		Assert.True(ball.localScale.x < 2 && ball.position.y > 290);
	}

	[Fact]
	public void SheepBaaOnlyAfterTheIntro()
	{
		Play.Island(started: false);
		var sheep = Play.Get<FirstPersonController>("sheep");
		int Baas() => Play.Sounds("baa1") + Play.Sounds("baa2") + Play.Sounds("baa3");
		sheep.m_Jump = true;
		// The jump comes before the intro starts, so no baa may play. After Return, the same jump
		// must give exactly one.
		Play.Seconds(0.6f);
		Play.Key(KeyCode.Space);
		Play.Frames(1);
		Assert.Equal(0, Baas());
		Play.Key(KeyCode.Return);
		Play.Seconds(1);
		sheep.m_Jump = true;
		Play.Frames(2);
		Assert.Equal(1, Baas());
	}

	[Fact]
	public void SharksSpawnInTheIslandBoxAndSwimApartUnlessPaused()
	{
		Play.Island();
		var s = GameObject.FindGameObjectsWithTag("Shark").Select(g => g.transform).ToArray();
		Assert.Equal(5, s.Length);
		// Each shark must spawn inside x -2120 to -480 and z -150 to 1020.
		Assert.All(s, f => Assert.True(f.position.x is > -2120 and < -480 && f.position.z is > -150 and < 1020));
		// Two sharks are placed five units apart along x, both facing +z. With timeScale at 0
		// their heading must not change; one frame at normal speed moves them apart.
		s[0].position = new Vector3(-1000, 400, 500);
		s[1].position = new Vector3(-995, 400, 500);
		s[0].right = s[1].right = Vector3.forward;
		Time.timeScale = 0;
		Play.Frames(2);
		Assert.Equal(Vector3.forward, s[0].right);
		Time.timeScale = 1;
		Play.Frames(1);
		Assert.True(s[0].position.x < -1000 && s[1].position.x > -995);
	}

	[Fact]
	public void HoseSprayGrowsAndGreensAGrowableThatShrinksWhenHitsStop()
	{
		Play.Island();
		var all = Object.FindObjectsOfType<shrinkinggardenobject>();
		Assert.Equal(4, all.Length);
		// The growable at z 60 is chosen, and the hose is enabled by message rather than by a
		// cheat key.
		var g = all.First(o => o.transform.position.z == 60).transform;
		Play.Find("valuechanger").SendMessage("EnableSuperHose", null);
		Engine.PressMouse(0);
		// Thirty frames of spray grow it past scale 1 and make it green. Ten frames without hits
		// shrink it, and two seconds of spray start its child particles.
		Play.Frames(30);
		float grown = g.localScale.x;
		Assert.True(grown > 1 && g.GetComponent<MeshRenderer>().material.color.g > 0.5f);
		Engine.ReleaseMouse(0);
		Play.Frames(10);
		Assert.True(g.localScale.x < grown);
		Engine.PressMouse(0);
		Play.Seconds(2);
		Assert.True(g.GetComponentInChildren<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void CamerasSwitchOrbitFaceAndSpin()
	{
		Scenes.Island();
		Play.Get<Camera>("cinematiccamera").enabled = false;
		Play.Frames(1);
		Assert.True(Play.Get<Camera>("cinematiccamera").enabled);
		var cc = Play.Get<CameraController>("globalscripts");
		cc.boatcutsceneCam();
		Assert.True(Play.Get<Camera>("boatcam").enabled && Play.Get<ParticleSystem>("boatcamfireworks").enableEmission);
		cc.stopboatcutsceneCam();
		Assert.False(Play.Get<Camera>("boatcam").enabled || Play.Get<ParticleSystem>("boatcamfireworks").enableEmission);
		Player.rotation = Quaternion.Euler(0, 90, 0);
		Play.Seconds(1);
		var orbit = Play.Find("cinematiccamera").transform.position;
		// The cinematic camera orbits at a horizontal radius of 100. With the player turned to 90
		// degrees, it ends up past x -10.
		Assert.Equal(100, new Vector3(orbit.x, 0, orbit.z).magnitude, 3);
		Assert.True(orbit.x < -10);
		Assert.Equal(Camera.main.transform.forward, Play.Find("billboard").transform.forward);
		Assert.NotEqual(Vector3.up, Play.Find("spincam").transform.up);
		Assert.NotEqual(Vector3.up, Play.Find("spinner").transform.up);
	}

	[Fact]
	public void PlatformSwingsOnItsModeAxisWhileMoving()
	{
		Play.Island();
		var p = Play.Get<PlatformMovement>("movingplatform");
		// The expected offset is the centre plus 3 sin(2t), with t one frame before Time.time. The
		// centre is 0.5 on y and z and 80.5 on x.
		double Swing(float c) => c + 3 * Math.Sin(2 * (Time.time - 1 / 60f));
		Play.Seconds(0.5f);
		Assert.Equal(Swing(0.5f), p.transform.position.y, 3);
		p.mode0_is_Z_1_is_Y_2_is_X = 0;
		Play.Frames(1);
		Assert.Equal(Swing(0.5f), p.transform.position.z, 3);
		p.mode0_is_Z_1_is_Y_2_is_X = 2;
		Play.Frames(1);
		Assert.Equal(Swing(80.5f), p.transform.position.x, 3);
		// With IsMoving false, the position must not change over five frames.
		p.IsMoving = false;
		var at = p.transform.position;
		Play.Frames(5);
		Assert.Equal(at, p.transform.position);
	}

	[Fact]
	public void TexturesScrollWithTime()
	{
		Play.Island();
		Play.Seconds(3);
		// Each offset is its rate times t: 0.2 and -0.2 per second for the water, 0.1 for the
		// terrain splat.
		float t = Time.time - 1 / 60f;
		var water = Play.Get<MeshRenderer>("water").material.mainTextureOffset;
		Assert.Equal(0.2 * t, water.x, 3);
		Assert.Equal(-0.2 * t, water.y, 3);
		Assert.Equal(0.1 * t, Play.Get<Terrain>("terrain").terrainData.splatPrototypes[0].tileOffset.y, 3);
		Scenes.Bratafen();
		Play.Seconds(1);
		// After one second in Bratafen, the water's _Distort x offset is 1.
		Assert.Equal(1, Play.Get<Renderer>("water").sharedMaterial.GetTextureOffset("_Distort").x, 3);
	}

	[Fact]
	public void ParticlesAliveAtStartAndEmittedLaterSpeedUp()
	{
		Scenes.Island();
		var ps = Play.Get<ParticleSystem>("fireflies");
		// One particle exists at first, and two a frame later. After ten frames both must move
		// along positive x.
		ps.SetParticles(new ParticleSystem.Particle[1], 1);
		Play.Frames(1);
		ps.SetParticles(new ParticleSystem.Particle[2], 2);
		Play.Frames(10);
		var p = new ParticleSystem.Particle[2];
		Assert.Equal(2, ps.GetParticles(p));
		Assert.All(p, q => Assert.True(q.velocity.x > 0));
	}

	[Fact]
	public void MenusQuitAndStartRestoresTimeScale()
	{
		Scenes.Island();
		// A zeroed timeScale is put back to 1 within one frame.
		Time.timeScale = 0;
		Play.Frames(1);
		Assert.Equal(1, Time.timeScale);
		// Quit from the main menu and from the pause menu must each call the engine's quit.
		Play.Get<MenuStuff>("menu").QuitGame();
		Assert.True(Engine.QuitCalled);
		Scenes.Island();
		Play.Get<PauseMenu>("pausemenu").QuitGame();
		Assert.True(Engine.QuitCalled);
	}
}
