/*
 * Base for canvas animation controllers: subclasses override the empty lifecycle hooks, and
 * StartAnime raises a private flag that Update checks first, returning at once until it is set.
 */
using UnityEngine;

public class CanvasAnimeCtrlBase : MonoBehaviour
{
	[System.NonSerialized] public int	m_ID = 0;
	private bool		m_StartFg = false;


	public virtual void OnDestory()
	{
	}

	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{

		if(m_StartFg == false)
		{
			return;
		}

	}

	public virtual void FormatAnime()
	{

	}
	public virtual void StartAnime()
	{
		m_StartFg = true;
	}
		

}
