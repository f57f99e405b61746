/*
 * Checks the river node game. Right clicks place nodes, each with a line renderer that joins it to
 * the next node and scrolls a flowing texture. Left drags lift a node and drop it back at its
 * index, and middle clicks delete one and rejoin its neighbours. Placements too close to an
 * existing node are refused. Any key starts a 60-second timer, after which clicks stop working.
 * Cheat keys toggle a flycam, widening, a forced loss, clearing and reversed flow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RiverTests
{
	/// <summary>
	/// Loads the river scene and steps one frame before the objectives component is used.
	/// </summary>
	static GameObjectives River()
	{
		var o = Scenes.River().GetComponent<GameObjectives>();
		Play.Frames(1);
		return o;
	}

	/// <summary>
	/// Right-clicks each x on the screen's middle row. Each click takes two frames.
	/// </summary>
	static void Place(params int[] xs)
	{
		foreach (int x in xs) Play.Click(1, x, 540);
	}

	static LineRenderer Line(GameObject node) => node.GetComponent<LineRenderer>();

	[Fact]
	public void AnyKeyStartsTheTimerAndAtZeroClicksStopAndADraggedNodeDrops()
	{
		var o = River();
		Play.Seconds(1);
		// The limit holds at 60 until a key is pressed, and one second after W it is close to 59.
		Assert.Equal(60f, o.GameObjectiveTimeLimit);
		Play.Key(KeyCode.W);
		Play.Seconds(1);
		Assert.InRange(o.GameObjectiveTimeLimit, 58.9f, 59.1f);
		Place(960);
		var node = o.listofnodes[0];
		Engine.PressMouse(0);
		// The left button is held through the full 60 seconds, so the timer runs out. The drag is
		// dropped, the node stays put and later right clicks add nothing.
		Play.Seconds(60);
		Assert.False(o.nodeisbeingdragged);
		Assert.Equal(new[] { node }, o.listofnodes);
		var at = node.transform.position;
		Input.mousePosition = new Vector3(1200, 540, 0);
		Play.Frames(1);
		Assert.Equal(at, node.transform.position);
		Engine.ReleaseMouse(0);
		Place(1200);
		Assert.Single(o.listofnodes);
	}

	[Fact]
	public void RightClickPlacesNodesWhoseLinesJoinAndFlow()
	{
		var o = River();
		Place(960, 1060);
		GameObject a = o.listofnodes[0], b = o.listofnodes[1];
		var s = a.GetComponent<PlaceableNodeScript>();
		var line = Line(a);
		Assert.True(s.placementparticles.isPlaying && s.idleparticles.isPlaying && line.enabled);
		// Lines taper from width 4 to 2 and run from the node's origin to the next node's
		// position. The x offset is negative normally and positive with reverseflow.
		Assert.Equal((4f, 2f), (line.startWidth, line.endWidth));
		Assert.Equal(Vector3.zero, line.GetPosition(0));
		// A 100-pixel step on screen gives a 5.35-unit step in world x here, and in z when
		// dragging.
		Assert.Equal(5.35f, b.transform.position.x, 2);
		Assert.Equal(b.transform.position, line.GetPosition(1));
		Assert.True(line.material.mainTextureOffset.x < 0);
		s.reverseflow = true;
		Play.Frames(1);
		Assert.True(line.material.mainTextureOffset.x > 0);
	}

	[Fact]
	public void LeftDragLiftsANodeAndDropsItBackInItsPlace()
	{
		var o = River();
		Place(860, 960, 1060);
		GameObject a = o.listofnodes[0], b = o.listofnodes[1];
		Input.mousePosition = new Vector3(960, 540, 0);
		Engine.PressMouse(0);
		Play.Frames(1);
		// While dragged, the node leaves the list and both it and its predecessor hide their
		// lines. On release it goes back to its old index.
		Assert.DoesNotContain(b, o.listofnodes);
		Assert.False(Line(a).enabled || Line(b).enabled);
		Assert.True(b.GetComponent<PlaceableNodeScript>().draggingparticles.isPlaying);
		Input.mousePosition = new Vector3(960, 640, 0);
		Play.Frames(1);
		Assert.Equal(5.35f, b.transform.position.z, 2);
		Engine.ReleaseMouse(0);
		Play.Frames(1);
		Assert.Same(b, o.listofnodes[1]);
		Assert.True(Line(a).enabled && Line(b).enabled);
		// The 100-pixel mouse move is reported as the drag distance.
		Assert.Equal("Dragged 100 distance", Play.Text("dragdistancetext"));
	}

	[Fact]
	public void MiddleClickDeletesANodeAndJoinsItsNeighbours()
	{
		var o = River();
		Place(860, 960, 1060);
		GameObject a = o.listofnodes[0], b = o.listofnodes[1], c = o.listofnodes[2];
		Play.Click(2, 960, 540);
		Assert.True(b.GetComponent<PlaceableNodeScript>().deleteparticles.isPlaying);
		Assert.False(b.GetComponentInChildren<MeshRenderer>().enabled);
		// Deleting b hides its mesh, removes it from the list and links a straight to c.
		Assert.Equal(new[] { a, c }, o.listofnodes);
		Assert.True(Line(a).enabled);
		Assert.Equal(c.transform.position, Line(a).GetPosition(1));
	}

	[Fact]
	public void CheatKeysToggleFlycamWideningLossClearAndFlow()
	{
		var o = River();
		var cam = Play.Get<ExtendedFlycam>("Main Camera");
		Play.Key(KeyCode.BackQuote);
		Assert.True(cam.cheatcamenabled);
		Assert.Equal("CHEATS ENABLED", Play.Text("cheatstext"));
		Play.Key(KeyCode.BackQuote);
		Assert.False(cam.cheatcamenabled);
		Assert.Equal("", Play.Text("cheatstext"));
		Play.Key(KeyCode.Backspace);
		Assert.True(o.riversWidenAndNarrowEnabled);
		Play.Key(KeyCode.Comma);
		// Comma forces a loss, showing the loss text and starting the red particles.
		Assert.Equal("You lost!", Play.Text("victorytext"));
		Assert.True(Play.Get<ParticleSystem>("red").isPlaying);
		Place(960, 1060);
		var nodes = o.listofnodes.ToList();
		Play.Key(KeyCode.Semicolon);
		Assert.All(nodes, n => Assert.True(n.GetComponent<PlaceableNodeScript>().reverseflow));
		// Space destroys every node. A destroyed Unity object converts to false, which the last
		// assert relies on.
		Play.Key(KeyCode.Space);
		Assert.Empty(o.listofnodes);
		Assert.All(nodes, n => Assert.False(n));
	}

	[Fact]
	public void FireworksGetStaggeredDelaysAndAllPlay()
	{
		River();
		var ps = Play.Find("fireworks").GetComponentsInChildren<ParticleSystem>();
		// The expected delays are listed in child order.
		Assert.Equal(new[] { 0, 0, .5f, 1, 1.5f, 2, 1.75f, 2.5f, 3, 3.5f }, ps.Select(p => p.startDelay));
		Play.Get<PlayFireWorks>("fireworks").PlayTheFireworks();
		Assert.All(ps, p => Assert.True(p.isPlaying));
	}

	[Fact]
	public void NodesCloserThanTheSpacingToAnyNodeAreRefused()
	{
		var o = River();
		// 900 is only 60 pixels from 960 and is refused. 860 is 100 pixels away and is accepted.
		Place(960, 1060, 900);
		Assert.Equal(2, o.listofnodes.Count);
		Place(860);
		Assert.Equal(3, o.listofnodes.Count);
	}

	[Fact]
	public void DeletingTheLastNodeHidesTheLineUntilANewNodeFollows()
	{
		var o = River();
		Place(960, 1060);
		var a = o.listofnodes[0];
		// Deleting the last node leaves a with nothing to join, so its line stays hidden until a
		// new node follows.
		Play.Click(2, 1060, 540);
		Assert.False(Line(a).enabled);
		Place(860);
		Assert.True(Line(a).enabled);
	}
}
