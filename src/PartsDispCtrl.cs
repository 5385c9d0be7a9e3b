/*
 * Shows or hides one part image from progress flags and can shake it by moving its pivot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// パーツ表示制御用クラス
/// パーツ表示レベルを数値によって制御して、一つのパーツ表示のみを想定したもの
/// </summary>
public class PartsDispCtrl : MonoBehaviour
{

	public const float VibrationTime = 0.5f;
	public const float VibrationWidth = 0.1f;
	public const float VibrationOneTime = 0.1f;



	//数値に対応したパーツIDが入る
	public int currentPartsID;

	private Image Img;
	public bool IsIEBusy;

	void Start ()
	{
	}

	void Update ()
	{
	
	}

	void OnEnable ()
	{
		IsIEBusy = false;
		// Deactivating the object stops its coroutines, so the busy flag and pivot are reset here
		// to undo a shake cut short.
		gameObject.GetComponent<RectTransform> ().pivot = new Vector2 (0, 1);
	}

	public void ItemDisp (bool[] fg, bool[] fg2)
	{
		//秘密道具取得状態によってレベルアップ差分を表示させる
		if (currentPartsID >= 2000) {
			var id = currentPartsID - 2000;
			for (int i = 0; i < fg2.Length; i++) {
				if (i == id) {
					gameObject.SetActive (!fg2 [i]);
				}
			}
		} else {
			for (int i = 0; i < fg.Length; i++) {
				if (i == currentPartsID) {
					gameObject.SetActive (fg [i]);
				}
			}
		}
	}




	public void StartVibration ()
	{
		StartCoroutine (IEVibration ());
	}

	public IEnumerator IEVibration ()
	{
		if (IsIEBusy == false) {
			IsIEBusy = true;
			float time = VibrationTime;
			float onetime = VibrationOneTime;
			int dir = 1;

			while (time >= 0) {
				// Setting IsIEBusy false from outside ends the shake early and still restores the
				// pivot.
				if (IsIEBusy == false) {
					break;
				}
				
				// The pivot x alternates between 0.1 and -0.1 every 0.1 seconds for 0.5 seconds in
				// total.
				gameObject.GetComponent<RectTransform> ().pivot = new Vector2 (dir * VibrationWidth, 1f);
				
				time -= Time.deltaTime;
				onetime -= Time.deltaTime;
				if (onetime < 0) {
					onetime = VibrationOneTime;
					dir *= -1;
				}

				yield return null;
			}

			gameObject.GetComponent<RectTransform> ().pivot = new Vector2 (0, 1f);
			
			IsIEBusy = false;
		}
		yield return null;
	}
	
}
