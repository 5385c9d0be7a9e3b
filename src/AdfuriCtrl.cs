/*
 * Plays interstitial and rewarded movie ads through the Adfurikun utilities set on the component
 * and handles the movie results. The movie utility is pointed at this GameObject as its callback
 * target in Start, before each play and after each failure, and MovieRewardCallback turns the
 * reported status into UI actions.
 */
using UnityEngine;
using System.Collections;

public class AdfuriCtrl : MonoBehaviour
{

		public AdfurikunUtility utility;
        public AdfurikunMovieRewardUtility   movie;

	    public HeaderCtrl		headC;


		// Use this for initialization
		void Start ()
		{
			movie.setMovieRewardSrcObject (this.gameObject);
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		//インタースティシャル広告を表示します
		public void ShowInterstitial ()
		{
				// The two private handlers below receive the interstitial's index and only log it.
				utility.showIntersAd (null, 0);
		}

		private void AdfurikunIntersAdClose (int index)
		{
			Debug.Log ("インステとじた:" + index);

		}

		
		private void AdfurikunIntersAdNotDisplayed (int index)
		{
			Debug.Log ("インステでなかった" + index);

		}

	//ムービーリワードを再生します
	public void ShowMovie ()
	{
        movie.setMovieRewardSrcObject(this.gameObject);

        movie.playMovieReward();

        Debug.Log ("CM");
	}



	/// <summary>
	/// vars must hold an int status at index 0 and strings at 1 and 2; the log line already casts
	/// all three, so a shorter list or other types throw.
	/// </summary>
	void MovieRewardCallback(System.Collections.ArrayList vars)
	{
		Debug.Log("動画こーるばっく:"+(int)vars[0] + ":" + (string)vars[1] + ":" +(string)vars[2] );

		int movieStatus = (int)vars[0];			//return result
		string MovieName = (string)vars[1];		//ADF,etc…
		string CVID = (string)vars[2];			//ADF…AppID,etc…CV2…CV ID,IronSource…TitleID,Nend…ApiKey,Maio…MediaID,UnityAds…GameID

		AdfurikunMovieRewardUtility.ADF_MovieStatus state = (AdfurikunMovieRewardUtility.ADF_MovieStatus)movieStatus;
		
		switch(state){
			//動画の再生に失敗したときに通知されます
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_ERROR:
				// Play and preparation failures show the same retry message and register this
				// object again as the callback target.
				DialogCtrl.ShowDialog("ＣＭが再生できませんでした。\n通信状況の良いところで\nもう一度行って下さい。");
                movie.setMovieRewardSrcObject(this.gameObject);
				break;
			
			//動画の再生に成功したときに通知されます
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_FINISH:
				break;
			
			//動画の再生がスキップされたときに通知されます（まだ動画を最後まで見終わってない場合）
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_SKIP:
				break;
			
			//動画の再生が完全に終了したときに通知されます
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_CLOSE:
				// Restores portrait orientation once the movie has fully closed.
				Screen.orientation = ScreenOrientation.Portrait;
				break;
			
			//動画リワードの準備に失敗したときに通知されます
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.NOT_PREPARED:
				DialogCtrl.ShowDialog("ＣＭが再生できませんでした。\n通信状況の良いところで\nもう一度行って下さい。");
                movie.setMovieRewardSrcObject (this.gameObject);
				break;
			
			//動画の再生が正常に完了したときに通知されます
			//これに伴ってポイント通知もされます
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.REWARD_COMPLETE_POINT:

                    // Only a completed reward reaches headC; finish and skip do nothing.
                    headC.DispCM(false);

			        break;

			default:
				break;
		}
	}
}
