/*
 * Base of every test class: each test gets a new Runner, a unique data folder set through
 * GAME_DATA_PATH and cleared GameData flags, and Dispose fails on recorded exceptions and deletes
 * the folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts the player afresh with its own empty data folder (GAME_DATA_PATH).
public abstract class World : IDisposable
{
	protected readonly Runner Player;
	protected readonly string DataPath;

	protected World()
	{
		DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		GameData.m_SaveDataFg = false;
		GameData.m_DebugFg = false;
		GameData.m_DebugDrawFg = false;
		Player = new Runner(TextWriter.Null);
		Player.Reset();
	}

	public void Dispose()
	{
		Assert.Empty(Runtime.Exceptions);
		Player.Reset();
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
