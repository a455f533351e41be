/*
 * An on-screen button that registers itself with the UI_element on the main camera, in the slot
 * its PlayerControl selects. It reports 1 while the pointer is over it and 0 after the pointer
 * leaves. Outside the Windows editor, UI_element copies that value into its input each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class VirtualJoystick : MonoBehaviour,IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler 
{
	public TypeControl PlayerControl;
	public float button_Input;
	private UI_element UI_element_scr;

    public enum TypeControl
    {
		Left,
		Right,
		Jump,
		Kick,
    }

	public void Start ()
	{
		UI_element_scr = Camera.main.GetComponent<UI_element>();
		if(PlayerControl == TypeControl.Left)
		{
			UI_element_scr.Joystick_Left = this;
		}
		if(PlayerControl == TypeControl.Right)
		{
			UI_element_scr.Joystick_Right = this;
		}
		if(PlayerControl == TypeControl.Kick)
		{
			UI_element_scr.Joystick_Kick = this;
		}
		if(PlayerControl == TypeControl.Jump)
		{
			UI_element_scr.Joystick_Jump = this;
		}
	}

	public virtual void OnPointerUp(PointerEventData ped)
	{
	}
	
	public virtual void OnPointerDown(PointerEventData ped)
	{
	}

	/// <summary>
	/// The press starts on enter, not on pointer down, so sliding a finger onto the button presses
	/// it.
	/// </summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		button_Input = 1;
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		button_Input = 0;	
	}
}
