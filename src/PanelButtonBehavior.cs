/*
 * On click, waits 0.05 s with a one-shot KJTime timer, then locks input and has the hangar swap to
 * the configured panel.
 */
using UnityEngine;

public class PanelButtonBehavior : KJNGUIButtonFunction {

	public HangarController.PanelType panelType;
	public bool backwards;	
	
	
	protected override void KJ_OnClick()
	{
		KJTime.Add(ActualFunction, 0.05f, 1);
	}
	
	void ActualFunction ()
	{	
		InputController.LockControls();		
		HangarController.Singleton.SwapTo(panelType, backwards) ;
	}
}
