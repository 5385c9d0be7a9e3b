/*
 * Shows one item tab with open and close animations and toggles its selection images.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTabCtrl : MonoBehaviour
{
	public Image SelectEffect;
	public Image SelectFrame;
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
		SelectEffect.enabled = false;
		UnSelect.enabled = false;
		SelectFrame.enabled = false;
	}

	public void Open ()
	{
		gameObject.SetActive (true);
		GetComponent<Animator> ().Play ("Open");
	}

	public void Close ()
	{
		// Only the animation changes; the object stays active, so ItemAreaCtrl.GetHaveItem still
		// counts it.
		GetComponent<Animator> ().Play ("Close");
	}

	public void Select (bool longTap = false)
	{
		// longTap is not read, and SelectEffect is switched off only by Init.
		UnSelect.enabled = false;
		SelectFrame.enabled = true;

	}

	public void Release ()
	{
		UnSelect.enabled = true;
		SelectFrame.enabled = false;
	}

	public void Reset ()
	{												
		UnSelect.enabled = false;
		SelectFrame.enabled = false;

	}

}
