// Stands in for the Adfurikun movie-reward ad SDK: there is no ad network here, so a request answers NOT_PREPARED through the SDK's MovieRewardCallback message.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		NOT_PREPARED,
		PLAY_ERROR,
		PLAY_FINISH,
		PLAY_SKIP,
		PLAY_CLOSE,
		REWARD_COMPLETE_POINT,
	}

	// For tests only: the status the next playMovieReward answers; it goes back to NOT_PREPARED after use.
	public static ADF_MovieStatus s_NextStatus = ADF_MovieStatus.NOT_PREPARED;

	private GameObject m_SrcObject;

	public void setMovieRewardSrcObject (GameObject srcObject)
	{
		m_SrcObject = srcObject;
	}

	// Answers with the status, the network name and the id, as the SDK does.
	public void playMovieReward ()
	{
		ADF_MovieStatus status = s_NextStatus;
		s_NextStatus = ADF_MovieStatus.NOT_PREPARED;
		Debug.Log ("Adfurikun: movie reward answers " + status);
		m_SrcObject.SendMessage ("MovieRewardCallback", new ArrayList { (int)status, "", "" });
	}
}
