/// <summary>
/// One gimmick message: the speaking character's face and the item it gives (-1 for none).
/// </summary>
public class GimmickEvent
{
	// Event (0) messages are held open for a moment by DisplayManager.CheckMessageFixing.
	public enum Types
	{
		Event,
		Message,
	}

	public int CharacterID = -1;
	public int FaceID;
	public int GetItemID = -1;
	public Types Type;
}
