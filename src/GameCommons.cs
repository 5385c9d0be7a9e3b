/// <summary>
/// Shared helpers of the scene framework.
/// </summary>
public class GameCommons
{
	// 日時の表示形式
	public static string GetTimeFormat()
	{
		return "yyyy/MM/dd HH:mm:ss";
	}
}
