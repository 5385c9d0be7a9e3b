/*
 * Drives a loading screen. Awake finds the character and percentage-text children, resets and
 * hides that text, and deactivates the panel. StartAnime starts a looping coroutine that slides
 * the character left, and FormatAnime stops it. SetProgressNum writes the progress into the text,
 * but only after some other code has enabled that text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingAnimeCtrl : CanvasAnimeCtrlBase
{
	private	GameObject		m_LoadingPanel =null;
	private	GameObject		m_Character =null;
	private	Text			m_NumOText =null;
	
	public int	lr_fg = 0;

	void Awake()
	{
		base.Awake();

		m_LoadingPanel = this.gameObject;
		
		if(m_LoadingPanel != null)
		{
			// Awake needs children named exactly "LoadCharacter" and "NumText"; if either is
			// missing, the .gameObject access fails.
			m_Character = m_LoadingPanel.transform.FindChild("LoadCharacter").gameObject;
			
			m_NumOText = m_LoadingPanel.transform.FindChild("NumText").gameObject.GetComponent<Text>();
			m_NumOText.text = "0%";
			m_NumOText.enabled =false;
			
			m_LoadingPanel.SetActive(false);
			
		}

	}
	
	void Start()
	{
		base.Start();
	}
	
	void Update()
	{
		base.Update();
	}

	public override void FormatAnime()
	{
		StopCoroutine("AnimeIE");
	}
	public override void StartAnime()
	{
		base.StartAnime();
		// The coroutine is started by its string name so that StopCoroutine("AnimeIE") in
		// FormatAnime can find and stop it.
		StartCoroutine("AnimeIE");
	}

	public void SetProgressNum(float progress )
	{
		if(m_NumOText.enabled == true)
		{
			// The value is truncated, not rounded: 0.456 gives (int)45.6 = 45, shown as "45%". Any
			// value of 0.9 or more is shown as "100%".
			m_NumOText.text = ( (int)(progress * 100.0f)).ToString("f0") +"%";
			if(progress >= 0.9f)
			{
				//100%
				m_NumOText.text = "100%";
			}
		}
	}

	private IEnumerator AnimeIE()
	{
		if(this == null)
		{
			yield break;
		}
		
		float offset_speed = 2.0f;
		Vector3 m_def_Vec = m_Character.transform.localPosition;
		
		yield return new WaitForSeconds(0.25f);
		
		float side_value = 2340;
		Vector3 def_vec = m_Character.transform.localPosition;
		while(true)
		{
			Vector3 vec = Vector3.zero;
			offset_speed = Time.deltaTime *50.0f;
			
			vec = m_Character.transform.localPosition;
			// lr_fg is a three-step cycle. In state 0 the character moves left by about 50 units
			// per second until x drops below -2340, then jumps back to its starting x. State 1
			// lasts one frame, because its first step already puts x below the start. State 2
			// waits 10 seconds, writes the unchanged position back, and begins the cycle again.
			if(lr_fg == 0)
			{
				vec.x -= offset_speed;
				if(vec.x < -side_value)
				{
					vec.x = def_vec.x;
					lr_fg = 1;
				}
			} else if(lr_fg == 1)
			{
				vec.x -= offset_speed;
				if(vec.x <  def_vec.x)
				{
					vec.x = def_vec.x;
					lr_fg = 2;
				}
				
			} else if(lr_fg == 2)
			{
				yield return new WaitForSeconds(10.0f);
				lr_fg = 0;
			}
			
			if(lr_fg != 2)
			{
				offset_speed = Time.deltaTime * 5.0f;
			}
			
			
			m_Character.transform.localPosition = vec;
			yield return null;
		}
	}
	

	
}
