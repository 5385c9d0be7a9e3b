/// <summary>
/// One line of a story scene. ImageIDs[area, 0] is the face and ImageIDs[area, 1] the body of the
/// three character areas; EffectPresenter is the area the effect EffectID plays on.
/// </summary>
public class ADVData
{
	public int BGID;
	public int SpeakerID;
	public string Message;
	public int[,] ImageIDs = new int[3, 2];
	public int EffectPresenter;
	public int EffectID;
}
