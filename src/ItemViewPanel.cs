using UnityEngine;


/// <summary>
/// Panel that records the view state passed to SetAnimState, so others can read it.
/// </summary>
public class ItemViewPanel : PanelWindowCtrl
{
	public int m_InputFg;
	public ItemViewCtrl.ViewState viewState;

	// Use this for initialization
	public override void Awake ()
	{
		SetSpeedUP (true);
	}
	
	// Use this for initialization
	public override void Start ()
	{

	}
	
	// Update is called once per frame
	public override void Update ()
	{

	}

	public override void OpneWindow (int fg)
	{
		InitWindowItem (fg);
		base.OpneWindow (fg);
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
	}

	private void InitWindowItem (int fg)
	{
		// fg is the item ID: only that item's detail shows.
		foreach (ItemDeatilEventTapCtrl detail in GetComponentsInChildren<ItemDeatilEventTapCtrl> (true)) {
			detail.gameObject.SetActive (detail.m_ItemID == fg);
		}
	}


	/// <summary>
	/// Records the state and nothing else.
	/// </summary>
	protected override void SetAnimState(ItemViewCtrl.ViewState state)
	{
		viewState = state;
	}
}
