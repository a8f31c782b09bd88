/*
 * Connects the on-screen touch controls to the player: each public method copies a button state
 * into the matching field of the InputControl on the object named "FPS Player". Any call made
 * before Start has found that component fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputMobile : MonoBehaviour {

	InputControl inputControl;
	public static InputMobile _Instance;

	void Start () 
	{
		_Instance = null;

		inputControl = GameObject.Find("FPS Player").GetComponent<InputControl>();
	}
	
	public void _MoveLeft(bool move)
	{
		inputControl.leftHold = move;
	}

	public void _MoveRight(bool move)
	{
		inputControl.rightHold = move;
	}

	public void _MoveForward(bool move)
	{
		inputControl.forwardHold = move;
	}

	public void _MoveBackward(bool move)
	{
		inputControl.backHold = move;
	}

	public void _Run(bool value)
	{
		inputControl.sprintHold = value;
	}

	public void _ReloadWeapon(bool reload)
	{
		inputControl.reloadPress = reload;
	}

	public void _Shoot(bool fmode)

	{
		inputControl.fireHold = fmode;
	}
	
	public void _Jump(bool jump)
	{
		inputControl.jumpPress = jump;
	}
	
	/// <summary>
	/// The float is passed through as a mouse wheel value, which the input code uses to change
	/// weapons.
	/// </summary>
	public void _WeaponChange(float c)
	{
		inputControl.mouseWheel = c;
	}

	public void use(bool u)
	{
		inputControl.useHold = u;
	}

	public void pause(bool Pause)
	{
		inputControl.pausePress = Pause;
	}

	public void reStart(bool restart)
	{
		inputControl.pausePress = restart;
	}

	public void thrownObject(bool tObject)
	{
		inputControl.throwHold = tObject;
	}

	public void dropWeapon(bool dropW)
	{
		inputControl.dropPress = dropW;
	}

	public void _Zoom(bool z)
	{
		inputControl.zoomHold = z;
	}
}
