/*
 * A full-screen ad panel whose label text is set from fg when it opens, and whose closing sound
 * depends on that label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FullScreenAdPanel : PanelWindowCtrl
{
	public Text m_Label;

	// Use this for initialization
	public override void Awake ()
	{
	}
	
	// Use this for initialization
	public override void Start ()
	{
	}

	// Update is called once per frame
	public override void Update ()
	{
	}

	public override void OpneWindow (int fg)
	{
		InitWindowItem (fg);
		base.OpneWindow (fg);

	}

	public override void CloseWindow ()
	{
		base.CloseWindow ();
		// The label text is the only record of how the panel was opened: nonzero fg leads to SE_06
		// on close and fg 0 to SE_10.
		if (m_Label.text == "動画広告") {
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.SE_06);
		} else {
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.SE_10);
		}
	}

	private void InitWindowItem (int fg)
	{
		if (fg == 0) {
			m_Label.text = "インタースティシャル広告";
		} else {
			m_Label.text = "動画広告";
		}
	}

	

}
