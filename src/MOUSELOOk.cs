/*
 * Turns the object from mouse input by accumulating yaw and pitch, clamping them and applying them
 * over the rotation saved at Start. axes selects both angles, yaw only, or pitch only.
 */
using System;
using UnityEngine;

public enum RotationAxes { MouseXAndY, MouseX, MouseY }

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MOUSELOOk : MonoBehaviour
{
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 15;

	public float sensitivityY = 15;

	public float minimumX = -360;

	public float maximumX = 360;

	public float minimumY = -60;

	public float maximumY = 60;

	public float rotationX;

	public float rotationY;

	/// <summary>
	/// Base rotation from Start; the accumulated angles are offsets from it, not per-frame
	/// increments.
	/// </summary>
	private Quaternion originalRotation;

	public virtual void Update()
	{

		Quaternion xQuaternion;
		Quaternion yQuaternion;
		if (axes == RotationAxes.MouseXAndY)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);

			xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
			yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

			// Yaw is applied before pitch, so pitch turns about the already-yawed left axis.
			transform.localRotation = originalRotation * xQuaternion * yQuaternion;
		}
		else if (axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);

			xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);

			yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);
			transform.localRotation = originalRotation * yQuaternion;
		}
	}

	public virtual void Start()
	{

		// Stops physics from rotating the body against the rotation set in Update.
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
		originalRotation = transform.localRotation;
	}

	/// <summary>
	/// Wraps the angle by one turn at most, then clamps: -370 becomes -10, which passes a -60 to 60
	/// range unchanged.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void Main()
	{
	}
}
