/*
 * Widens or narrows the object horizontally by the ratio of a 4:3 native aspect to the current
 * screen aspect, once at start.
 */
using UnityEngine;

[System.Serializable]
public class AspectRatioScaler : MonoBehaviour
{
	public float m_NativeRatio;
	public float currentRatio;
	public AspectRatioScaler()
	{
		m_NativeRatio = 1.3333334f;
		currentRatio = (float) Screen.width / Screen.height;
	}

	public  virtual void Start()
	{
		Vector3 scale = transform.localScale;
		// For example, on a 16:9 screen the ratio is about 1.78, so x is multiplied by 1.333 /
		// 1.778 = 0.75.
		scale.x = transform.localScale.x * (m_NativeRatio / currentRatio);
		transform.localScale = scale;
	}
}
