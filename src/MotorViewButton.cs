/*
 * Tracks the horizontal drag of mouse button 0 every frame. On release it shows the next motor
 * after a leftward drag and the previous one after a rightward drag. A click sets
 * GameData.isFromMotorView and opens the motor view menu.
 */
using UnityEngine;

public class MotorViewButton : MonoBehaviour
{
	public MenuRootController rootController;//菜单根管理节点
	public MotorShowController showController;

	private bool isLeft;
	private bool isRight;
	private Vector2 first = Vector2.zero;
	private Vector2 second = Vector2.zero;

	void Start()
	{
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			first = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}

		if (Input.GetMouseButton(0))
		{
			second = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// Direction is measured from the press point, not from the last frame: a press at
			// x=300 released at x=250 sets isLeft.
			if (second.x < first.x)
			{
				isLeft = true;
				isRight = false;
			}
			else if (second.x > first.x)
			{
				isLeft = false;
				isRight = true;
			}
			else
			{
				isLeft = false;
				isRight = false;
			}
		}
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			return;
		}

		if (isLeft)
		{
			showController.ShowNext();
		}
		else if (isRight)
		{
			showController.ShowPre();
		}
	}

	void OnClick()
	{
		GameData.isFromMotorView = true;
		rootController.ShowMenu(MenuType.MOTOR_VIEW);
	}
}
