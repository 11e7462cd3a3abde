using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The start run in this process, where the game's own objects can be reached.</summary>
[Collection("in process")]
public class InProcessTests
{
	static readonly StringBuilder printed = new StringBuilder();
	static bool started;

	static void Run(params string[] commands)
	{
		if (!started)
		{
			started = true;
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Game.NewSave());
			Engine.Print = line => printed.AppendLine(line);
			Program.Start();
		}
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	[Fact]
	public void AstarFindsAPathAroundTheWallsOfABuiltStage()
	{
		Run("load HomeScene");
		Run(Game.StartStage(1));
		GameCommon game = GameCommon.m_instance;
		AstarDataManager astar = new AstarDataManager();
		astar.createAstarList(game.mapDataList);
		List<AstarData> path = astar.initList(new Vector2(4, 10), new Vector2(8, 1));
		// From the goal back to the step after the start: 4 across and 9 up, around the message tile and the wall at row 8.
		Assert.Equal(13, path.Count);
		Assert.Equal((8, 1), (path[0].pos_x, path[0].pos_y));
		Assert.Equal(1, Math.Abs(path[12].pos_x - 4) + Math.Abs(path[12].pos_y - 10));
		for (int i = 1; i < path.Count; i++)
		{
			Assert.Equal(1, Math.Abs(path[i].pos_x - path[i - 1].pos_x) + Math.Abs(path[i].pos_y - path[i - 1].pos_y));
			Assert.Equal(0, game.mapDataList[path[i].pos_y][path[i].pos_x].eventNo);
		}
	}

	[Fact]
	public void AdPopupMessagesReachTheirHandlers()
	{
		Run("send AidManager aidDidOpenDialog");
		Assert.Equal("Aid Status: Ad did Open Dialog", AidManager.messInfo);
	}
}
