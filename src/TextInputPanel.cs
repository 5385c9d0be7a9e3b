/*
 * Panel window that relies on the base open and close animation and overrides the Unity hooks with
 * empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextInputPanel : PanelWindowCtrl
{
	
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public override void Update()
	{
	}
}
