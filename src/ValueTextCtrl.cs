/*
 * Popup text that shows a value, then rises, shrinks and fades before destroying its own
 * GameObject. Either SetData overload sets the text and duration, optionally shifts x at random,
 * and starts AnimeIE, which runs the move, scale and fade coroutines side by side for m_time
 * seconds. Each SetData call starts another set of coroutines on the same transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class ValueTextCtrl : MonoBehaviour
{

	private bool Animation_fg=false;
	private float	m_rand_value = 100.0f;
	private float	m_time = 5.0f;
	private float	m_dist = 200.0f;

	// Use this for initialization
	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SetData(ulong value, bool rand_fg, float time)
	{
		// Adds a plus sign and group separators from the current culture, so 1234567 becomes
		// +1,234,567 in an English culture.
		GetComponent<UnityEngine.UI.Text>().text = "+" + value.ToString("#,0");
		m_time = time;
		if(rand_fg)
		{
			Vector3 pos = transform.localPosition;
			// Shifts x by a random amount between -100 and 100 local units.
			pos.x += UnityEngine.Random.Range(-m_rand_value,m_rand_value);
			transform.localPosition = pos;
		}
		StartCoroutine(AnimeIE());
	}
	
	public void SetData(string value, bool rand_fg)
	{
		GetComponent<UnityEngine.UI.Text>().text = value;
		GetComponent<UnityEngine.UI.Text>().color = new Color(1.0f,0.8666667f,0.03921569f,1);
		// The string overload always lasts 10 s.
		m_time = 10.0f;
		if(rand_fg)
		{
			Vector3 pos = transform.localPosition;
			pos.x += UnityEngine.Random.Range(-m_rand_value,m_rand_value);
			transform.localPosition = pos;
		}
		StartCoroutine(AnimeIE());
	}


	/// <summary>
	/// Animes the IE.
	/// </summary>
	/// <returns>The IE.</returns>
	IEnumerator AnimeIE()
	{
		Animation_fg = true;

		StartCoroutine(this.FadeOutIE(m_time));
		StartCoroutine(this.MoveIE(m_time));
		StartCoroutine(this.ScaleIE(m_time));

		// Destroying the object after the full duration also stops any of its coroutines still
		// running.
		yield return new WaitForSeconds(m_time);
		
		Animation_fg = false;
	

		Object.Destroy(gameObject);

		yield return null;
	}

	/// <summary>
	/// Moves the IE.
	/// </summary>
	/// <returns>The IE.</returns>
	IEnumerator MoveIE(float interval)
	{
		Vector3 pos_vec = transform.localPosition;
		Vector3 target_vec = new Vector3(pos_vec.x, pos_vec.y + this.m_dist, pos_vec.z);

		float time = 0.0f;
		
		
		Vector3 set_vec;

		while (time <= interval)
		{
			// time grows after the Lerp, so the last position set can fall up to one frame's step
			// short of the target.
			set_vec = Vector3.Lerp(pos_vec, target_vec, time / interval);
			time += Time.smoothDeltaTime;

			transform.localPosition = set_vec;
			
			yield return null;
		}

		yield return null;
	}
	
	/// <summary>
	/// Scales the IE.
	/// </summary>
	/// <returns>The IE.</returns>
	IEnumerator ScaleIE(float interval)
	{
		Vector3 c_vec = transform.localScale;
		// Shrinks x and y toward 0.1 while keeping z.
		Vector3 t_vec = new Vector3(0.1f, 0.1f, c_vec.z);
		
		float time = 0.0f;
		
		Vector3 set_vec;
		
		while (time <= interval)
		{
			set_vec = Vector3.Lerp(c_vec, t_vec, time / interval);
			time += Time.smoothDeltaTime;

			transform.localScale = set_vec;
			
			yield return null;
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Fades the out IE.
	/// </summary>
	/// <returns>The out IE.</returns>
	IEnumerator FadeOutIE(float interval)
	{
		float fadeAlpha = 1f;
		float time = 0f;

		while (time <= interval)
		{
			fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
			// Uses Time.deltaTime while move and scale use Time.smoothDeltaTime, so the fade can
			// end at a slightly different frame.
			time +=  Time.deltaTime;
			// Lerpを使用して、UIImageを半透明にする
			this.ItemAlphaChenge(fadeAlpha);
			yield return 0;
		}

		yield return null;
	}
	
	/// <summary>
	/// Items the alpha chenge.
	/// </summary>
	/// <param name="alpha">Alpha.</param>
	private void ItemAlphaChenge(float alpha)
	{

		// Components are fetched again on every fade step, inactive children included, and only
		// each colour's alpha changes.
		RawImage[] m_Ray = this.GetComponentsInChildren<RawImage>(true);
		Image[] m_Img = this.GetComponentsInChildren<Image>(true);
		Text[] m_Txt = this.GetComponentsInChildren<Text>(true);

		foreach (var item in m_Img)
		{
			Color col = item.color;
			col.a = alpha;
			item.color = col;
		}
		foreach (var item in m_Ray)
		{
			Color col = item.color;
			col.a = alpha;
			item.color = col;
		}
		foreach (var item in m_Txt)
		{
			Color col = item.color;
			col.a = alpha;
			item.color = col;
		}
	}

}
