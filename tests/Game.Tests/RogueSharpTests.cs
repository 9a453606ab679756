/*
 * Checks RogueSharp's path finding, graph and dice through small hand-built cases. Open makes
 * every cell walkable before it walls off the given cells, so a test's walls are all that block
 * the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RogueSharp;
using RogueSharp.Algorithms;
using RogueSharp.Random;
using Xunit;

public class RogueSharpTests
{
	static Map Open(int width, int height, params int[] walls)
	{
		Map map = new Map(width, height);
		foreach (Cell cell in map.GetAllCells()) {
			map.SetCellWalkable(cell.X, cell.Y, true);
		}
		// Walls come as x,y pairs: 1,0,1,1 walls (1,0) and (1,1).
		for (int i = 0; i < walls.Length; i += 2) {
			map.SetCellWalkable(walls[i], walls[i + 1], false);
		}
		return map;
	}

	static string Path(IEnumerable<Cell> cells)
	{
		// A null cell shows as "null", so a failed search can still be compared as text.
		return string.Join(" ", cells.Select(cell => cell == null ? "null" : cell.X + "," + cell.Y));
	}

	[Fact]
	public void ShortestPathLeavesOutTheSourceGoesRoundWallsAndGivesNullWhereNoneLeads()
	{
		Map line = Open(5, 1);
		Assert.Equal("1,0 2,0 3,0 4,0", Path(new PathFinder(line).ShortestPath(line.GetCell(0, 0), line.GetCell(4, 0))));

		Map walled = Open(3, 3, 1, 0, 1, 1);
		// Diagonal steps take the path round under the wall through row 2.
		Assert.Equal("0,1 1,2 2,1 2,0", Path(new PathFinder(walled).ShortestPath(walled.GetCell(0, 0), walled.GetCell(2, 0))));

		Map shut = Open(3, 1, 1, 0);
		// The single wall cuts the row in two, and the result holds just one null cell.
		Assert.Equal("null", Path(new PathFinder(shut).ShortestPath(shut.GetCell(0, 0), shut.GetCell(2, 0))));
	}

	[Fact]
	public void GraphKeepsEachEdgeInBothListsAndPrintsThem()
	{
		Graph graph = new Graph(3);
		graph.AddEdge(0, 1);
		graph.AddEdge(1, 2);
		// Each edge goes into the lists of both of its ends.
		Assert.Equal(new[] { 0, 2 }, graph.Adjacent(1));
		string n = Environment.NewLine;
		Assert.Equal("3 vertices, 2 edges " + n + "0: 1 " + n + "1: 0 2 " + n + "2: 1 " + n, graph.ToString());
	}

	/// <summary>
	/// Rolls a fixed face, so the results can be predicted.
	/// </summary>
	class Die : IDie
	{
		public int Face;
		public int Roll() { return Face; }
	}

	[Fact]
	public void DiceRollEachDieInOrderAsTheyAreAddedAndRemoved()
	{
		Die three = new Die { Face = 3 }, five = new Die { Face = 5 }, one = new Die { Face = 1 };
		Dice dice = new Dice(new List<IDie> { three, five });
		Assert.Equal(new[] { 3, 5 }, dice.Roll());
		dice.AddDie(one);
		dice.RemoveDie(five);
		// Five is gone and one is added at the end, giving 3 then 1.
		Assert.Equal(new[] { 3, 1 }, dice.Roll());
	}
}
