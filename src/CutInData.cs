/// <summary>
/// One cut-in scene of the hint and stamina windows. ImageIDs[area, 0] is the face and
/// ImageIDs[area, 1] the body of the three character areas; -1 hides the area.
/// </summary>
public class CutInData
{
	public enum Types
	{
		HintBefore,
		HintAfter,
		Stamina0,
		ClearRecovery,
	}

	public int BGID;
	public int BalloonID;
	public string Message;
	public int[,] ImageIDs;

	public CutInData ()
	{
		BGID = 0;
		BalloonID = 0;
		Message = string.Empty;
		ImageIDs = new int[3, 2];
		for (int i = 0; i < 3; i++) {
			ImageIDs [i, 0] = -1;
			ImageIDs [i, 1] = -1;
		}
	}
}
