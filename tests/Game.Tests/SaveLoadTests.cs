/*
 * Boots GameData by adding a MainSceneManager to an object with the main scene name, then saves,
 * resets the player and boots again to read what was loaded. A version file with version 0.0 makes
 * the next start drop the save, so life falls back to m_LifeMax.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// GameData's save and load through SaveLoadManager, started as the main scene manager starts it.
public class SaveLoadTests : World
{
	static GameData Boot()
	{
		new GameObject(GameData.MAIN_SCENE_OBJECT_NAME).AddComponent<MainSceneManager>();
		return SingletonMonoBehaviour<GameData>.Instance;
	}

	[Fact]
	public void SavedValueComesBackOnTheNextStart()
	{
		GameData.m_SaveDataFg = true;
		Boot().GetSaveLoadData().GetCountData().SetLife(12);
		SingletonMonoBehaviour<GameData>.Instance.SaveData();

		Player.Reset();
		Assert.Equal(12, Boot().GetSaveLoadData().GetCountData().GetLife());
	}

	[Fact]
	public void SaveOfAnOlderVersionIsDeleted()
	{
		GameData.m_SaveDataFg = true;
		Boot().GetSaveLoadData().GetCountData().SetLife(12);
		SingletonMonoBehaviour<GameData>.Instance.SaveData();
		File.WriteAllText(Path.Combine(DataPath, "savedata", "version.dat"), "{\"m_SaveDataVer\":0.0}");

		Player.Reset();
		Assert.Equal(GameParameter.m_LifeMax, Boot().GetSaveLoadData().GetCountData().GetLife());
	}
}
