using System;

/// <summary>
/// Base of the save data sections of SaveLoadData100.
/// </summary>
[Serializable]
public class PreSaveLoadCore
{
}
