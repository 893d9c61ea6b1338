/*
 * Releasing Escape loads the scene at build index 0 instead of quitting the application.
 */
using UnityEngine;

[System.Serializable]
public class QuitOnEscape : MonoBehaviour
{
	public QuitOnEscape()
	{
	}

	public  virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) Application.LoadLevel(0);
	}
}
