using UnityEngine;

/// <summary>
/// One live component of type T. The instance is recorded when the component is created (the
/// engine runs constructors on AddComponent), so subclasses whose Awake hides or skips this one
/// still register; Awake records it again and OnDestroy clears it.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_Instance;

	public static T Instance
	{
		get { return m_Instance; }
	}

	public SingletonMonoBehaviour()
	{
		m_Instance = this as T;
	}

	public virtual void Awake()
	{
		m_Instance = this as T;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDestroy()
	{
		if ((object)m_Instance == (object)this)
		{
			m_Instance = null;
		}
	}
}
