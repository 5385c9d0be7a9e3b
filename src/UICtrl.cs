/*
 * Draws two timed overlays in OnGUI while m_DrawFg is set: a line effect that fades out after
 * StartLineEffect, and a message texture shown after StartMassageEffect. Each Start method records
 * Time.time and parameters in fields that DrawUI reads on every GUI pass, and DrawUI resets a time
 * to 0 once its effect has expired. The line effect is skipped while GameData reports pause; the
 * message is not.
 */
using UnityEngine;
using System;

// ************************************************************************************
// UIコントローラー
// ************************************************************************************

public class UICtrl : UIDrawBase
{
    public Texture m_line_effect;

	public Texture m_massage00;
	public Texture m_massage01;
	public Texture m_massage02;

	private bool	m_DrawFg=true;
	private int		m_effect_fg=0;
	private float	m_line_effect_time=0.0f;
	private Vector2	m_line_effect_vec=Vector2.zero;
	private float	alpha_time_effect=0.2f;

	private int		m_massege_type=0;
	private float	m_massage_time=0.0f;
	private float   massage_offset=0.0f;

	private float   massage_start_time=0.2f;

    void Awake()
    {
    }
	
	// Use this for initialization
    void Start ()
    {
	}

	public void SetDrawFg(bool fg)
	{
		m_DrawFg = fg;
	}

	public bool GetDrawFg()
	{
		return m_DrawFg;
	}

	public void StartLineEffect(int fg)
	{
		// Any fg selects the fixed-position effect; fg 0 and 1 fade over 0.75 s, fg 2 over 0.2 s,
		// and other values keep the previous fade time.
		m_effect_fg = 1;
		if(fg==0)
		{
			alpha_time_effect = 0.75f;
		}
		else
			if(fg==1)
		{
			alpha_time_effect = 0.75f;
		}
		else
			if(fg==2)
		{
			alpha_time_effect = 0.2f;
		}

		m_line_effect_time = Time.time;
	}

	public void StartLineEffect(Vector2 vec)
	{
		// Mode 2 draws the effect at vec instead of the fixed position.
		m_effect_fg = 2;
		m_line_effect_vec = vec;
		alpha_time_effect = 0.75f;
		m_line_effect_time = Time.time;
	}

	public void StartMassageEffect(int fg)
	{
		m_massege_type = fg;
		// -1 cancels the message at once; any other value shows it for 5 s plus a fade.
		if(fg==-1)
		{
			m_massage_time = 0.0f;
			return;
		}

		m_massage_time = 5.0f;
		this.massage_offset = -this.massage_offset;
		massage_start_time = Time.time;
	}


    // Update is called once per frame
    void Update ()
    {
        Prop();
	}

    void OnGUI()
    {
		if(m_DrawFg)
		{
			DrawUI();
		}
	}


	// ユーザーインターフェイス
    void DrawUI()
    {
		float alpha;

		if(!SingletonMonoBehaviour<GameData>.Instance.IsPause())	// ポーズ中出ない時にすべき処理群
		{
			// Example: a 0.75 s fade started at t = 10 has alpha 1 - 0.3 / 0.75 = 0.6 at t = 10.3
			// and ends at t = 10.75.
			if(this.m_line_effect_time > 0.0f && (m_line_effect_time+alpha_time_effect)>Time.time)
			{
				alpha = 1.0f - (Time.time-m_line_effect_time) * (1.0f/alpha_time_effect);

				if(m_effect_fg==1)
				{
					DrawTextureTRS(m_line_effect, new Vector2(3.0f,3.0f), UnityEngine.Random.Range(0.0f,359.0f), new Vector2(0.0f,0.0f), 2, 2, alpha);
				}
				else if(m_effect_fg==2)
				{
					DrawTextureTRS_Vec2(m_line_effect, new Vector2(2.5f,2.5f), UnityEngine.Random.Range(0.0f,359.0f), m_line_effect_vec, alpha);
				}
			}
			else
			{
				m_line_effect_time = 0.0f;
			}
		}

		if(this.m_massage_time>0.0f)
		{
			float fade_time=1.0f;
			// Example: started at t = 2 with 5 s, alpha is clamped to 1 until t = 7, is 0.5 at t =
			// 7.5, and the message ends at t = 8.
			if((m_massage_time+massage_start_time+fade_time)>Time.time)
			{
				alpha = 1.0f;
				if((m_massage_time+massage_start_time)<(Time.time+fade_time))
				{
					alpha += (m_massage_time+massage_start_time)-Time.time;
				}
				if(alpha>1.0f)
				{
					alpha = 1.0f;
				}

                // Types other than 0 and 1 fall back to m_massage01.
                Texture tex = m_massage01;

                if (m_massege_type == 0)
                {
                    tex = m_massage00;
                }
                else if (m_massege_type == 1)
                {
                    tex = m_massage01;
                }

                DrawTextureTRS(tex, new Vector2(0.0f, -0.02f), 2, 3, alpha);
            }
			else
			{
				m_massage_time = 0.0f;
			}

		}



		return;
	}
}
