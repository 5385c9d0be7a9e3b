/*
 * Panel window that stores its open value in m_InputFg and uses it to show one of two images
 * before the shared open animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectPanel : PanelWindowCtrl
{
	//選択中
	public int m_InputFg;
	public GameObject m_IpImage00;
	public GameObject m_IpImage01;
	
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public override void Update()
	{
	}

	public override void OpneWindow(int fg)
	{
		InitWindowItem(fg);
		base.OpneWindow(fg);
	}

	public override void CloseWindow()
	{
		base.CloseWindow();
	}

	private void InitWindowItem(int fg)
	{
		m_InputFg = fg;

		// fg 0 shows the first image; any other value, negative ones included, shows the second.
		if(fg == 0)
		{
			m_IpImage00.SetActive(true);
			m_IpImage01.SetActive(false);
		} else {
			m_IpImage00.SetActive(false);
			m_IpImage01.SetActive(true);
		}

	}


	public void StartAnime()
	{
	}
}
