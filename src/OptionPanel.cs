/*
 * Option window with one sound slider. Opening sets the slider from the saved sound flag, and
 * moving it writes the flag back and applies it through GameData.SoundOnOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionPanel : PanelWindowCtrl
{
	public Slider m_slider_sound;

	// Use this for initialization
	public override void Awake()
	{
	}

	// Use this for initialization
	public override void Start()
	{
	}
	
	// Update is called once per frame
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
		// The saved flag is a bool, so the slider is placed only at its ends, 1 for on and 0 for
		// off.
		if(SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetSystemData().m_SoundFg == true)
		{
			m_slider_sound.value = 1.0f;
		} else {
			m_slider_sound.value = 0.0f;
		}

	}


	

	public void OnSliderEvent(int fg)
	{
		// Only fg 0 is handled; other values do nothing.
		if(fg == 0)
		{
			// Only exactly 1.0 counts as on; for example, 0.99 stores false.
			if(m_slider_sound.value == 1.0f)
			{
				SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetSystemData().m_SoundFg = true;
			} else {
				SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetSystemData().m_SoundFg = false;
			}

			// The flag is applied right after it is stored, so the saved setting and the live
			// sound stay the same.
			SingletonMonoBehaviour<GameData>.Instance.SoundOnOff(SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetSystemData().m_SoundFg);

		}

	}




}
