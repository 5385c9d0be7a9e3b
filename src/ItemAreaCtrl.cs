/*
 * Manages the item bar: one tab per item, shown or hidden by 1-based item ID, and eight selection
 * slots. Init runs from Awake, so every tab starts hidden and the slots are reset early.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemAreaCtrl : MonoBehaviour
{

	public ItemTabCtrl[] ItemTab;
	public Image[] SelectImg;
	public SelectCtrl[] selectCtrl;

	private CharaIconCtrl charaIcon;

	

	// Use this for initialization
	void Awake ()
	{
		Init ();
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void Init ()
	{
		for (int i = 0; i < ItemTab.Length; i++) {
			ItemTab [i].Init ();
			ItemTab [i].gameObject.SetActive (false);
		}

		// Only active SelectCtrl children are found, in hierarchy order; ItemSelect indexes the
		// first eight.
		selectCtrl = GetComponentsInChildren<SelectCtrl> ();
		for (int i = 0; i < selectCtrl.Length; i++) {
			selectCtrl [i].Init ();
		}
	}

	public void ItemSelect (int id)
	{
		Debug.Log ("アイテムセレクト:" + id);

		// Folds IDs above 8 onto 1 to 8: 11 becomes 3, 16 stays 8, 17 becomes 1.
		for (; id > 8; id -= 8) {
		}

		if (id == -1) {
			//-1のときはすべてリセット
			for (int i = 0; i < selectCtrl.Length; i++) {
				selectCtrl [i].Reset ();
			}
			return;
		}

		for (int i = 0; i < 8; i++) {
			// ID 0 matches no slot, so all eight show as unselected.
			if (i == id - 1) {
				selectCtrl [i].SetSelect (true);
			} else {
				selectCtrl [i].SetSelect (false);
			}
		}
	}

	public void ReleaseSelect (int id)
	{
	}

	public void GetItem (int id)
	{
		ItemTab [id - 1].Open ();
	}

	public void DeleteItem (int id)
	{
		ItemTab [id - 1].Close ();
	}

	public void SetAllItem (bool[] fg)
	{
		for (int i = 0; i < ItemTab.Length; i++) {
			ItemTab [i].Init ();
			// Flag index 0 is skipped: tab i shows item ID i + 1, and GetHaveItem returns the same
			// layout with index 0 false.
			if (fg [i + 1]) {
				ItemTab [i].gameObject.SetActive (true);
			} else {
				ItemTab [i].gameObject.SetActive (false);
			}
		}
	}

	public bool[] GetHaveItem ()
	{
		var fg = new bool[ItemTab.Length + 1];
		for (int i = 0; i < ItemTab.Length; i++) {
			fg [i + 1] = ItemTab [i].gameObject.activeSelf;
		}
		return fg;
	}
}
