/*
 * Each frame, rotates the object tagged WEAPON toward angles taken from the joystick position,
 * easing toward them instead of snapping.
 */
using UnityEngine;

[System.Serializable]
public class JoystickRot : MonoBehaviour
{
	public Joystick rotateJoystick;
	public float tiltAngleX;
	public float tiltAngleY;
	public float smooth;
	public JoystickRot()
	{
		tiltAngleX = 30f;
		tiltAngleY = 30f;
		smooth = 2f;
	}

	public  virtual void Update()
	{
		Transform weapon = GameObject.FindGameObjectWithTag("WEAPON").transform;
		float x = rotateJoystick.position.x * tiltAngleX;
		// Vertical stick input is negated before becoming pitch about the x axis.
		float y = -rotateJoystick.position.y * tiltAngleY;
		Quaternion euler = Quaternion.Euler(y, x, 0f);
		// The Slerp fraction deltaTime * smooth moves a share of the remaining angle each frame.
		weapon.rotation = Quaternion.Slerp(weapon.rotation, euler, Time.deltaTime * smooth);
	}
}
