/*
 * Checks the island quests. Each quest trigger updates its counter text, leaves three jelly bean
 * clones and plays the shared completion feedback: a penned sheep, a skittle in the pool, a lit
 * lollipop, or a mint carried into the spearmist. Beans the player touches raise the counter. The
 * first one flashes sun shafts and bloom, and the third switches the music once. With three beans,
 * boarding the boat ends the game. Other tests cover the quest panel layout at two screen sizes,
 * the fading quest start prompt, and a quest index that gives only feedback.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class IslandQuestTests
{
	/// <summary>
	/// Matches names exactly, so spawned copies must be looked up with their (Clone) suffix.
	/// </summary>
	static int Count(string name) => Engine.Objects.Count(g => g.name == name);

	/// <summary>
	/// Sets the sheep exploder spawning and waits a frame for beans to appear. It then moves n
	/// clones onto the player, one frame each. With n of 0 it only lets a spawn happen.
	/// </summary>
	static void Beans(int n)
	{
		Play.Get<jellybeanexplosion>("sheepexploder").spawningjellybeans = true;
		Play.Frames(1);
		for (int i = 0; i < n; i++) Play.MoveInto("jellybean(Clone)", "Player");
		Play.Frames(1);
	}

	/// <summary>
	/// The gale particles and 100 feedback clones are checked at once. The given check graphic must
	/// be fully shown one second later.
	/// </summary>
	static void Completed(string check)
	{
		Assert.True(Play.Get<ParticleSystem>("Chrono_Gale").isPlaying);
		Assert.Equal(100, Count("questfeedback(Clone)"));
		Play.Seconds(1);
		Assert.Equal(1, Play.Alpha(check));
	}

	[Fact]
	public void WideScreenMovesQuestPanelSmallScreenShiftsTexts()
	{
		// The panel position is read at the default resolution, with the intro not started.
		Play.Island(false);
		Assert.Equal(new Vector3(-580, -233, 0), Play.Find("questbackimage").transform.localPosition);
		Scenes.Island();
		// At 1280 by 1024 the quest texts are shifted instead, and the bean counter moves to (800,
		// 410). All are checked one frame after the change.
		Screen.SetResolution(1280, 1024, true);
		Play.Frames(1);
		Assert.Equal(new Vector3(-172, 281, 0), Play.Find("sheepcollectiontext").transform.localPosition);
		Assert.Equal(new Vector3(-172, 321, 0), Play.Find("QuestTitleText").transform.localPosition);
		Assert.Equal(new Vector3(-172, 191, 0), Play.Find("Green Mint Found Text").transform.localPosition);
		Assert.Equal(new Vector3(800, 410, 0), Play.Find("JellyBeansText").transform.position);
		Assert.Equal(new Vector3(800, 410, 0), Play.Find("jellybeancounterimage").transform.position);
	}

	[Fact]
	public void TouchedBeansCountBurstOnceAndTheTargetSwitchesMusicOnce()
	{
		Play.Island();
		var cam = Play.Find("FirstPersonCharacter");
		var shafts = cam.GetComponent<SunShafts>();
		var bloom = cam.GetComponent<BloomOptimized>();
		float before = bloom.intensity;
		Beans(1);
		Assert.Equal("1/3", Play.Text("JellyBeansText"));
		Assert.True(Play.Find("increasetext").transform.localPosition.y > 100);
		Assert.Equal(1, Play.Sounds("firstjellybean"));
		Assert.True(shafts.enabled && bloom.enabled);
		Assert.NotEqual(2, shafts.sunShaftBlurRadius);
		Assert.NotEqual(before, bloom.intensity);
		// least tracks the lowest bloom intensity over the next 42 frames. The flash may never
		// drive it below zero and must end back at its start value, with shafts off.
		float least = before;
		for (int i = 0; i < 42; i++)
		{
			Play.Frames(1);
			least = System.Math.Min(least, bloom.intensity);
		}
		Assert.True(least >= 0);
		Assert.False(shafts.enabled);
		Assert.Equal(before, bloom.intensity);
		// Two more beans reach 3/3. The first-bean sound still counts 1, because the earlier one
		// is under a second old, so it was not replayed.
		Beans(2);
		Assert.Equal("3/3", Play.Text("JellyBeansText"));
		Assert.Equal(1, Play.Sounds("firstjellybean"));
		Assert.Equal(1, Play.Alpha("completetext"));
		Assert.True(Play.Get<ParticleSystem>("playercamvictoryparticles").isPlaying);
		Assert.False(Play.Get<AudioSource>("GameMusic").isPlaying);
		var final = Play.Get<AudioSource>("finalmusic");
		// The final music is stopped and a frame stepped to show nothing restarts it.
		final.Stop();
		Play.Frames(1);
		Assert.False(final.isPlaying);
		Assert.True(Play.Get<LocatorHUD>("LocatorHUD").isVisible);
	}

	[Fact]
	public void BurstOnThePlayerCountsItsBeans()
	{
		Play.Island();
		// The player is scaled to 3 and the exploder moved onto it. Beans(0) then only triggers a
		// spawn, and all three beans must be counted with no clone left over.
		Play.Find("Player").transform.localScale = new Vector3(3, 3, 3);
		Play.MoveInto("sheepexploder", "Player");
		Beans(0);
		Assert.Equal("3/3", Play.Text("JellyBeansText"));
		Assert.Equal(0, Count("jellybean(Clone)"));
	}

	[Fact]
	public void ClickedSheepIsCarriedThrownAndPennedForQuest0()
	{
		Play.Island();
		// After one second, a click at screen centre is expected to pick up the sheep.
		Play.Seconds(1);
		var sheep = Play.Find("sheep");
		Play.Click(0);
		Assert.Equal(0.1f, Play.Get<ParticleSystemRenderer>("wool").material.GetColor("_TintColor").a);
		Assert.Equal("You got a sheep! Bring it to the corral!", Play.Text("yougotasheeptext"));
		Assert.Equal(1, Play.Sounds("baa1") + Play.Sounds("baa2") + Play.Sounds("baa3"));
		// The carried sheep sits at (0, 1.6, 3). A second click throws it with a z velocity of 10.
		Assert.Equal(new Vector3(0, 1.6f, 3), sheep.transform.position);
		Play.Click(0);
		Assert.Equal(10, sheep.GetComponent<Rigidbody>().velocity.z);
		Play.Seconds(1);
		Assert.Equal("1 / 1 sheep collected", Play.Text("sheepcollectiontext"));
		Assert.Equal(Color.green, Play.Get<Text>("sheepcollectiontext").color);
		Assert.Equal("deadsheep", sheep.tag);
		Assert.False(sheep.GetComponent<FirstPersonController>().enabled || sheep.GetComponent<Pickupable>().enabled);
		Assert.Equal(3, Count("jellybean(Clone)"));
		// Penning the sheep removes door0 but keeps door1. The mint quest does the opposite.
		Assert.Null(Play.Find("door0"));
		Assert.NotNull(Play.Find("door1"));
		Completed("check0");
	}

	[Fact]
	public void SkittleInPoolIsCountedForQuest1()
	{
		Play.Island();
		Play.MoveInto("skittle", "skittlepool");
		Play.Frames(2);
		Assert.Null(Play.Find("skittle"));
		Assert.Equal("1 / 1 skittles in pool", Play.Text("skittlecollectiontext"));
		Assert.Equal(Color.grey, Play.Get<Text>("skittlecollectiontext").color);
		Assert.Equal(1, Play.Sounds("splash"));
		Assert.Equal(3, Count("jellybean(Clone)"));
		var parts = Play.Get<ParticleSystem>("skittlepool");
		Assert.True(parts.isPlaying);
		Completed("check1");
		Play.Seconds(1);
		Assert.False(parts.isPlaying);
	}

	[Fact]
	public void TouchedLollipopLightsOnceForQuest2()
	{
		var quests = Play.Island();
		Play.MoveInto("Player", "swirlypop");
		Play.Frames(1);
		Assert.Equal(1, quests.lolscollected);
		Assert.Equal(Color.white, Play.Get<MeshRenderer>("lollipophead").materials[1].color);
		Assert.Equal("1 / 1 lollipops lit", Play.Text("lolcollectiontext"));
		Assert.Equal(Color.grey, Play.Get<Text>("lolcollectiontext").color);
		Assert.Equal(1, Play.Sounds("lollipop"));
		Assert.Equal(3, Count("jellybean(Clone)"));
		Completed("check2");
	}

	[Fact]
	public void CarriedGreenMintInSpearmistOpensDoor1AndCompletesQuest3Once()
	{
		Play.Island();
		var player = Play.Find("Player");
		var mint = Play.Find("greenmint");
		// A click at this spot is expected to pick up the mint. A four-unit step along z then
		// carries it into the spearmist.
		player.transform.position = new Vector3(-10, 0.4f, 2.5f);
		Play.Click(0);
		player.transform.position += new Vector3(0, 0, 4);
		Play.Frames(2);
		Assert.Null(player.GetComponent<PickupObject>().carriedObject);
		Assert.Equal("deadmint", mint.tag);
		Assert.Equal("1 / 1 green mint found", Play.Text("Green Mint Found Text"));
		Assert.Equal(Color.green, Play.Get<Text>("Green Mint Found Text").color);
		Assert.Null(Play.Find("door1"));
		Assert.NotNull(Play.Find("door0"));
		Completed("questcompletetext");
		// The used mint is brought back into the spearmist. The feedback count stays at 100, so
		// the quest completes only once.
		mint.transform.position = Vector3.zero;
		Play.Frames(1);
		Play.MoveInto("greenmint", "spearmist");
		Play.Frames(1);
		Assert.Equal(100, Count("questfeedback(Clone)"));
	}

	[Fact]
	public void QuestStartFadesPromptInThenSwapsItForTheQuestLine()
	{
		var quests = Play.Island();
		quests.QuestStart(1);
		Assert.Equal(1, Play.Sounds("queststart"));
		// At 1.5 seconds the prompt is fully shown with 100 start-feedback clones. At 4.5 seconds
		// the quest line is moving. By 7.5 seconds it has stopped, the prompt is hidden and the
		// skittle text is shown.
		Play.Seconds(1.5f);
		Assert.Equal(1, Play.Alpha("dothethingtext 1"));
		Assert.Equal(100, Count("queststartfeedback(Clone)"));
		Play.Seconds(3);
		Assert.True(quests.movingquest1);
		Play.Seconds(3);
		Assert.False(quests.movingquest1);
		Assert.Equal(0, Play.Alpha("dothethingtext 1"));
		Assert.Equal(1, Play.Alpha("skittlecollectiontext"));
	}

	[Fact]
	public void BoardingWithEnoughBeansPlaysTheEndingThenTheEndScreen()
	{
		var quests = Play.Island();
		// Setting the count directly skips collecting. Three beans are enough to board.
		quests.JellyBeansCollected = 3;
		Play.MoveInto("Player", "boat");
		Play.Seconds(0.5f);
		Assert.True(quests.GameEnded);
		Assert.True(Play.Get<AudioSource>("EndMusic").isPlaying);
		Assert.False(Play.Get<AudioSource>("finalmusic").isPlaying);
		Assert.Equal(0, Play.Alpha("questbackimage"));
		Assert.False(Play.Get<LocatorHUD>("LocatorHUD").isVisible);
		Assert.True(Play.Get<Camera>("boatcam").enabled && Play.Get<ParticleSystem>("boatcamfireworks").enableEmission);
		Assert.True(Play.Find("movingboat").transform.position.z > 0);
		Assert.Equal(1, Play.Sounds("fireworks"));
		var end = Play.Get<Image>("EndImage");
		// The end image is still off at 9.5 seconds after boarding and on at 10.5.
		Play.Seconds(9);
		Assert.False(end.enabled);
		Play.Seconds(1);
		Assert.True(end.enabled && quests.finalgamesequence);
		// On a reloaded island, calling gameend directly shows the end image at once, with no
		// wait.
		quests = Play.Island();
		Play.Get<triggersystem>("triggersystem").gameend();
		Assert.True(Play.Get<Image>("EndImage").enabled && quests.finalgamesequence);
	}

	[Fact]
	public void OddQuestIndexOnlyGivesFeedbackAndFewBeansDoNotBoard()
	{
		var quests = Play.Island();
		// Index 7 still spawns the start feedback but plays no start sound.
		quests.QuestStart(7);
		Assert.Equal(100, Count("queststartfeedback(Clone)"));
		Assert.Equal(0, Play.Sounds("queststart"));
		// Two beans are not enough, so boarding does not end the game.
		quests.JellyBeansCollected = 2;
		Play.MoveInto("Player", "boat");
		Play.Frames(1);
		Assert.False(quests.GameEnded || Play.Get<AudioSource>("EndMusic").isPlaying);
	}
}
