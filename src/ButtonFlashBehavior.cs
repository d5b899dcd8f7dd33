/*
 * Drives an NGUI button's press feedback and action. Pressing schedules RunCompressSize to shrink
 * the button and tint it toward holdColor; a quick release swaps that for RunNormalizeSize, a
 * decaying sine bounce back toward scale 1 and originalColor. A click, or the press itself when
 * onPress is set, starts a flash of timesToFlash blinks at 0.05 s. ExecuteMethod runs at once if
 * instant is set, otherwise from FlashDone. It plays the sound, sends methodName, and optionally
 * loads a scene. The collider is scaled along with the visual.
 */
using UnityEngine;

public class ButtonFlashBehavior : KJNGUIButtonFunction {	
	public enum SoundClip {PositiveButton, NegativeButton, NavButton, None, SellItem, EquipItem, UpgradeItem, PlayButton, BackButton};
	
	/// <summary>
	/// Largest pointer travel, as InputController reports it, for a release to still count as a tap
	/// when hasTapRange is set.
	/// </summary>
	private const float TapRange = 5;
	
	private float reducedSize = 0.85f;
	private float currentSize= 1f;	
	public Color flashColor = new Color(1f, 1f,1f, 1f);
	public Color holdColor;
	public Color originalColor;
	public Color currentColor;
	public SoundClip sound;	
	
	
	public UISprite frame;
	public UILabel buttonLabel;
	public UISprite iconSprite;
	
	private float holdTimeOut;
	private float holdTimeOutMax = 0.15f;
	
	private Vector3 originalBoxColliderSize;
	private BoxCollider collider;
	
	public bool instant;
		//works only for object that hasnt been destoryed, and object has this function
	public GameObject targetObject;
	public string methodName;
	public int timesToFlash = 3;
	public int sceneToLoad = -1;
	
	private float pressCooldown;
	private float pressCooldownMax = 0.15f;
	
	

	public bool sizeReaction;
	public bool sizeReactionPress= true;
	private float sizeStep;
	private float sizeMag;
	
	
	public bool listMode = false;
	
	
	public bool hasTapRange;
	
	void Start ()
	{
		TimeSpaceType = KJTime.SpaceType.UI;
		
		collider = gameObject.GetComponent<BoxCollider>();
		originalBoxColliderSize = collider.size;
		
		if(Widget != null)
			originalColor = Widget.color;
		
		base.Start();
	}
	
	protected override void StartHold ()
	{		
		if(hasTapRange == true)
		{
			InputController.BeginMark();
		}	
					
		isPressed = true;	
		holdTimeOut = 0;
		AddTimer(RunCompressSize, 0);
	}
		
	private void PlaySound() 
	{
		if(sound == SoundClip.None)
			return;
		
		KJCanary.PlaySoundEffect(sound.ToString(), false);
	}
	
	protected override void ReleaseHold ()
	{		
		isPressed= false;
		// The pointer moved farther than TapRange since BeginMark, so the release bounce is
		// skipped.
		if(hasTapRange == true && InputController.LargestMarkedDistance > TapRange)
		{
			return;
		}
		
		if(holdTimeOut < holdTimeOutMax && sizeReactionPress == true)
		{			
			// Starting phase and amplitude for RunNormalizeSize. The first tick gives sizeStep
			// -0.65, sizeMag 0.2125, and a scale of about 0.87.
			sizeStep = -1f;
			currentSize = 2f;			
			sizeMag = 0.25f;
			
			if(sceneDelay == true)
				currentColor = flashColor;
			
			RemoveTimerOrFlash(RunCompressSize);
			AddTimer(RunNormalizeSize,0);		
			
		}
	}
	
	void RunCompressSize ()
	{
		if(sizeReaction == true)
		{	
			float currentDist = reducedSize - currentSize;		
			
			// Closes 30% of the remaining gap each tick, so starting from 1 the first step gives
			// 0.955, approaching 0.85.
			currentSize += currentDist * 0.3f;	
			
			transform.localScale = Vector3.one * currentSize;	
			collider.size = originalBoxColliderSize * (currentSize/1f);
			
			currentColor = Color.Lerp(currentColor, holdColor, 0.35f);
			Widget.color = currentColor;
			
			if(currentDist == 0)	
			{
				RemoveTimerOrFlash(RunCompressSize);								
			}
			else if(currentDist > -0.01f)
			{
				currentColor = holdColor;
				currentDist = 0;
			}
				
		}
		
		if(listMode == true)
		{		
			// In list mode a hold longer than 0.15 s pushes holdTimeOut past holdTimeOutMax, which
			// blocks both the release bounce and ExecuteMethod.
			holdTimeOut += DeltaTime;
		}
	}
			
	void RunNormalizeSize ()
	{
		sizeStep += 0.35f;
		
		sizeMag *= 0.85f;
		
		currentSize = 1 + Mathf.Sin(sizeStep) * sizeMag;
		
		currentColor = Color.Lerp(currentColor, originalColor, 0.2f);
		Widget.color = currentColor;
		
		transform.localScale = Vector3.one * currentSize;
		collider.size = originalBoxColliderSize * (currentSize/1f);
		
		if(sizeMag == 0)
		{
			RemoveTimerOrFlash(RunNormalizeSize);				
		}
		else if(sizeMag < 0.01f)
		{
			sizeMag = 0;
		}
	}
	
	
	protected override void KJ_OnPress()
	{		
		StartHold();
		if(onPress == true)
		{				
			AddFlash(FlashOn, FlashOff, 0.05f, timesToFlash, FlashDone);	
			if(instant == true)
			{				
				ExecuteMethod();	
			}					
		}			
	}		
	
	protected override void KJ_OnClick ()
	{
		if(onPress== false)
		{								
			AddFlash(FlashOn, FlashOff, 0.05f, timesToFlash, FlashDone);	
			if(instant == true)
			{				
				ExecuteMethod();	
			}				
		}		
	}
	
	void FlashOn ()
	{
		Widget.color = flashColor;
	}
	
	void FlashOff ()
	{
		Widget.color = originalColor;
	}
	
	void FlashDone ()
	{	
		if(instant == false)
		{
			ExecuteMethod();	
		}				
	}
		
	void RunPressCooldown ()
	{
		pressCooldown -=DeltaTime;
		if(pressCooldown < 0f)
		{
			pressCooldown = 0f;
			RemoveTimerOrFlash(RunPressCooldown);
		}
	}
	
	protected override void ExecuteMethod()
	{
		hasBeenPressed = false;
		
		// pressCooldown is back to 0 only after RunPressCooldown counts it down, so repeat
		// triggers within 0.15 s are ignored.
		if(pressCooldown == 0f && holdTimeOut < holdTimeOutMax)
		{					
			pressCooldown = pressCooldownMax; //cool down set in button
			
			AddTimer(RunPressCooldown,0);	
			
			PlaySound();		
			
			if(onPress == false && sceneDelay == false)
				currentColor = flashColor;
					
			if(string.IsNullOrEmpty(methodName) == false)
			{							
				if(targetObject == null)
				{					
					SendMessage(methodName);							
				}
				else
				{					
					targetObject.SendMessage(methodName);							
				}								
			}		
			
			if(sceneToLoad != -1)
			{
				MenuController.LoadToScene(sceneToLoad);
			}	
		}		
	}
}
