/*
 * Checks that NodeSwitcher updates and draws only its current node. A fractional index picks the
 * node below it (1.7 gives node 1), and an index past the end clamps to the last node (9 gives
 * node 2).
 */
using Uno.Scenes;
using Xunit;
using Zenladex;

public class NodeSwitcherTests
{
	class CountingNode : Node
	{
		public int Updates, Draws;
		public override void Update() { Updates++; }
		public override void Draw() { Draws++; }
	}

	[Fact]
	public void OnlyTheCurrentNodeUpdatesAndDraws_IndexClamped()
	{
		var nodes = new[] { new CountingNode(), new CountingNode(), new CountingNode() };
		var switcher = new NodeSwitcher();
		foreach (var n in nodes)
			switcher.Nodes.Add(n);

		switcher.CurrentNodeIndex = 1.7f;
		switcher.Update();
		switcher.Draw();
		Assert.Equal(new[] { 0, 1, 0 }, new[] { nodes[0].Draws, nodes[1].Draws, nodes[2].Draws });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { nodes[0].Updates, nodes[1].Updates, nodes[2].Updates });

		switcher.CurrentNodeIndex = 9f;
		switcher.Draw();
		Assert.Equal(1, nodes[2].Draws);
	}
}
