/*
 * Builds a stage-clear message and opens a share URL containing it through Application.OpenURL.
 */
using UnityEngine;
using System.Text;

public class PostingSNS : MonoBehaviour
{

	public string[] PostText;

	// Use this for initialization
	void Start ()
	{
		Init ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void Init ()
	{
		// Post looks up this array by the current stage ID.
		PostText = new string[CST.StageNumMax];

		PostText [0] = "序章クリア！";
		PostText [1] = "１章ハル編クリア！";
		PostText [2] = "１章ソラ編クリア！";
		PostText [3] = "２章ハル編クリア！";
		PostText [4] = "２章ソラ編クリア！";
		PostText [5] = "３章クリア！";
		PostText [6] = "やったぜ！最終章クリア！";
		PostText [7] = "まだあったの！？超絶難度エクストラステージ、クリア！";

	}

	public void Post (int snstype)
	{
		int id = GameManager.Stage ().ID;

		switch (snstype) {
		//LINE
		case 0:
			// Type 0 escapes with UTF-8 given explicitly and type 1 uses the default overload; any
			// other type opens nothing.
			Application.OpenURL ("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL (PostText [id] + "雨宿りコンビの脱出ゲーム！http://escape-game.example/", Encoding.UTF8));
			break;
			//TW
		case 1:
			Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL (PostText [id] + "雨宿りコンビの脱出ゲーム！http://escape-game.example/ #雨宿りコンビ #脱出"));
			break;

		default:
			break;
		}
	}
}
