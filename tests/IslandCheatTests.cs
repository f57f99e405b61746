/*
 * Exercises the island quest component's trip modes, transition and keyboard cheats, each test on
 * a freshly loaded island with the intro skipped. Bad trip swaps the skybox and jelly texture,
 * whitens the jelly, speeds the wobble animation and starts the smoke; good trip reverses it, and
 * bounce pads ignore the player while it lasts. The cheat keys work only after CapsLock arms them.
 * A second CapsLock disarms them, hides both listings and undoes the flight and FPS cheats.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Effects;
using Xunit;

public class IslandCheatTests
{
	[Fact]
	public void BadTripInvertsTheWorldAndGoodTripUndoesIt()
	{
		var q = Play.Island();
		var take = Play.Get<Animation>("wobblyjelly")["Take 001"];
		var jello = Play.Get<Renderer>("jelloplatform1").material;
		var smoke = Play.Get<ParticleSystem>("Scorching_Smoke");
		// The jelly is turned red first, so the later white proves that bad trip sets the colour
		// rather than leaving it alone.
		jello.color = Color.red;
		Assert.Equal(20, take.speed);
		q.ActivateBadTripMode();
		Play.Frames(1);
		Assert.True(smoke.isPlaying);
		Assert.Equal("inverted", RenderSettings.skybox.name);
		Assert.Equal("ice", jello.mainTexture.name);
		Assert.Equal(Color.white, jello.color);
		Assert.Equal(30, take.speed);
		// The good-trip checks run with no frame stepped, so its effects must happen inside the
		// call itself.
		q.ActivateGoodTripMode();
		Assert.False(smoke.isPlaying);
		Assert.False(q.badtrip);
		Assert.Equal("normal", RenderSettings.skybox.name);
		// A second bad trip after a good trip must restart the smoke with emission on.
		q.ActivateBadTripMode();
		Assert.True(smoke.isPlaying && smoke.enableEmission);
	}

	[Fact]
	public void PadsIgnoreThePlayerInBadTrip()
	{
		Play.Island().ActivateBadTripMode();
		foreach (var pad in new[] { "Bounce1", "Bounce2", "Bounce3" })
		{
			Play.MoveInto("Player", pad);
			Play.Seconds(0.5f);
			Assert.Equal(0, Play.Sounds("bounce"));
			// A height of 0 and no bounce sound show that the pad gave neither a launch nor its
			// sound.
			Assert.Equal(0, Play.Find("Player").transform.position.y);
		}
	}

	[Fact]
	public void TransitionTurnsItsCameraAndWormsOnAndOff()
	{
		var q = Play.Island();
		var cam = Play.Get<Camera>("transitioncamera");
		var worms = Play.Get<ParticleSystem>("Abyssal_Worms");
		q.TransitionTemp();
		Assert.True(cam.enabled && worms.enableEmission);
		q.TurnOffTransition();
		Assert.False(cam.enabled || worms.enableEmission);
	}

	[Fact]
	public void ArmedCheatsFlyAddBeansShowFpsAndSwapModes()
	{
		var q = Play.Island();
		// CapsLock arms the cheats. Every later key here is a press of one frame through Play.Key.
		Play.Key(KeyCode.CapsLock);
		Assert.True(Play.Get<Text>("cheatstextdessertedisland").enabled && Play.Get<Text>("actualcheatslisting").enabled);
		Play.Key(KeyCode.Tab);
		Assert.True(Play.Get<FirstPersonController>("Player").flightenabled);
		Play.Key(KeyCode.Backspace);
		Assert.True(Play.Get<FPSDisplay>("globalscripts").enabled);
		// BackQuote is held for three frames and is expected to add one bean per frame, giving 3.
		Engine.Press(KeyCode.BackQuote);
		Play.Frames(3);
		Engine.Release(KeyCode.BackQuote);
		Play.Frames(1);
		Assert.Equal(3, q.JellyBeansCollected);
		// Alpha8 and Alpha9 each toggle, so a second press returns badtrip and isintransition to
		// false.
		Play.Key(KeyCode.Alpha8);
		Assert.True(q.badtrip);
		Play.Key(KeyCode.Alpha8);
		Assert.False(q.badtrip);
		Play.Key(KeyCode.Alpha9);
		Assert.True(q.isintransition);
		Play.Key(KeyCode.Alpha9);
		Assert.False(q.isintransition);
	}

	[Fact]
	public void ArmedCheatsRespawnEndTheGameAndEnableTheHose()
	{
		var q = Play.Island();
		var player = Play.Find("Player").transform;
		player.position = new Vector3(5, 1, 5);
		Play.Key(KeyCode.CapsLock);
		Play.Key(KeyCode.Alpha5);
		// Alpha5 respawns the player, who is back at (0, 1, 0) sixty frames later.
		Play.Seconds(1);
		Assert.Equal(new Vector3(0, 1, 0), player.position);
		Play.Key(KeyCode.Alpha7);
		Assert.True(q.GameEnded && Play.Get<AudioSource>("EndMusic").isPlaying);
		// After 570 frames the end image is still off, and after 606 it is on, so it appears at
		// about ten seconds after the end cheat.
		Play.Seconds(9.5f);
		Assert.False(Play.Get<Image>("EndImage").enabled);
		Play.Seconds(0.6f);
		Assert.True(Play.Get<Image>("EndImage").enabled);
		// The super hose is switched on by calling the cheats script directly, not by a key.
		Play.Get<CheatsForDessertedIsland>("globalscripts").ActivateSuperHose();
		Assert.True(Play.Get<SuperHose>("superhose").superhoseenabled);
	}

	[Fact]
	public void DisarmedCheatsHideTheListingsAndDoNothing()
	{
		var q = Play.Island();
		var player = Play.Get<FirstPersonController>("Player");
		var fps = Play.Get<FPSDisplay>("globalscripts");
		// Tab and Backspace are pressed while the cheats are armed, so the disarming CapsLock must
		// also turn flight and the FPS display back off.
		Play.Key(KeyCode.CapsLock);
		Play.Key(KeyCode.Tab);
		Play.Key(KeyCode.Backspace);
		Play.Key(KeyCode.CapsLock);
		Assert.False(Play.Get<Text>("cheatstextdessertedisland").enabled || Play.Get<Text>("actualcheatslisting").enabled);
		Assert.False(player.flightenabled || fps.enabled);
		// Once disarmed, none of these keys may change any state, add beans or play the death
		// sound.
		foreach (var k in new[] { KeyCode.Tab, KeyCode.Backspace, KeyCode.BackQuote, KeyCode.Alpha5, KeyCode.Alpha7, KeyCode.Alpha8, KeyCode.Alpha9 })
			Play.Key(k);
		Assert.False(player.flightenabled || fps.enabled || q.GameEnded || q.badtrip || q.isintransition);
		Assert.Equal(0, q.JellyBeansCollected);
		Assert.Equal(0, Play.Sounds("death"));
	}
}
