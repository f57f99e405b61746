/*
 * Checks the Bratafen scene's controller. Holding the mouse on each of four screen points moves
 * its object five units one way and clears its direction flags on release. A click at one point or
 * the Return key loads the island.
 */
using UnityEngine;
using Xunit;

public class BratafenTests
{
	[Fact]
	public void HoldingEachButtonMovesThePlayerItsWayUntilReleased()
	{
		var gc = Scenes.Bratafen().GetComponent<BRATAFEN_GameController>();
		Play.Frames(1);
		Vector3[] at = { new(960, 821, 0), new(960, 259, 0), new(679, 540, 0), new(1241, 540, 0) };
		Vector3[] ways = { Vector3.forward, -Vector3.forward, -Vector3.right, Vector3.right };
		for (int i = 0; i < 4; i++)
		{
			var start = gc.transform.position;
			Input.mousePosition = at[i];
			Engine.PressMouse(0);
			// at and ways pair by index. Sixty frames of holding are expected to shift the object
			// exactly five units along ways[i].
			Play.Seconds(1);
			Engine.ReleaseMouse(0);
			Play.Frames(2);
			Assert.True(Vector3.Distance(start + ways[i] * 5, gc.transform.position) < 0.01f);
			Assert.False(gc.b_top || gc.b_bot || gc.b_left || gc.b_right);
		}
	}

	[Fact]
	public void ClickOrReturnLoadsTheIsland()
	{
		Scenes.Bratafen();
		Play.Frames(1);
		Play.Click(0, 1521, 166);
		Assert.Equal("island", Engine.LoadedLevel);
		Scenes.Bratafen();
		Play.Frames(1);
		Play.Key(KeyCode.Return);
		Assert.Equal("island", Engine.LoadedLevel);
	}
}
