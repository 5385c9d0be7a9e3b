using UnityEngine.EventSystems;

/// <summary>
/// Receives the game's own events sent by GameData.GameUpdate through ExecuteEvents.
/// </summary>
public interface IGameUpDateEvent : IEventSystemHandler
{
	void GameUpdate(CGameUpdateEventData data);
}
