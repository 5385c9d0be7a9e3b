/*
 * Toggles a selection slot between hidden, selected and dimmed unselected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCtrl : MonoBehaviour
{
	public Image Select;
	public Image UnSelect;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Init ()
	{
		// Looks the images up by child name, replacing any set in the inspector.
		Select = transform.Find ("SelectImage").GetComponent<Image> ();
		UnSelect = transform.Find ("UnSelect").GetComponent<Image> ();
		// A grey, half-transparent tint, so unselected slots look dimmed.
		UnSelect.color = new Color (0.74509805f, 0.74509805f, 0.74509805f, 0.47058824f);
		Reset ();
	}

	public void SetSelect (bool fg)
	{
		Select.enabled = fg;
		UnSelect.enabled = !fg;
	}

	public void Reset ()
	{
		Select.enabled = false;
		UnSelect.enabled = false;
	}
}
