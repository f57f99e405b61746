/*
 * Checks the island intro. Space starts it: the player is frozen, the skip prompt shows and two
 * sounds play within four seconds. Return, or ten seconds of play, ends it, hides the intro image,
 * shows the quest panel and frees the player. Before Space, no amount of waiting starts the game.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class IslandIntroTests
{
	[Fact]
	public void SpaceStartsTheIntroAndReturnEndsIt()
	{
		var quests = Play.Island(started: false);
		var player = Play.Get<FirstPersonController>("Player");
		Play.Key(KeyCode.Space);
		Play.Frames(1);
		Assert.True(quests.playingintro);
		Assert.False(player.canmove);
		Assert.False(Play.Get<Camera>("cinematiccamera").enabled);
		Assert.Equal("Press Enter to skip intro", Play.Text("introtext"));
		Assert.Equal(1, Play.Sounds("intro1"));
		float scale = Play.Find("IntroImage").transform.localScale.x;
		// Four seconds is 240 frames. By then the intro image must have shrunk, and the second
		// clip must have started within the last second that Play.Sounds counts.
		Play.Seconds(4);
		Assert.True(Play.Find("IntroImage").transform.localScale.x < scale);
		Assert.Equal(1, Play.Sounds("intro2"));
		Play.Key(KeyCode.Return);
		// The checks run 66 frames after Return.
		Play.Seconds(1.1f);
		Assert.False(quests.playingintro);
		Assert.Equal("", Play.Text("introtext"));
		Assert.Equal(0, Play.Alpha("IntroImage"));
		Assert.Equal(1, Play.Alpha("questbackimage"));
		Assert.True(player.canmove);
	}

	[Fact]
	public void IntroEndsByItselfAfterTenSecondsOnlyOnceStarted()
	{
		var quests = Play.Island(started: false);
		Play.Seconds(11);
		Assert.False(quests.GameStarted);
		Assert.False(Play.Get<FirstPersonController>("Player").canmove);
		Play.Key(KeyCode.Space);
		// The intro is still running at 594 frames and has ended at 606, just past ten seconds.
		Play.Seconds(9.9f);
		Assert.True(quests.playingintro);
		Play.Seconds(0.2f);
		Assert.False(quests.playingintro);
		Assert.True(Play.Get<FirstPersonController>("Player").canmove);
	}
}
