/*
 * Draws a Select button that, when pressed, destroys the object tagged WEAPON and enables the
 * Start_Sim component on Menu.
 */
using UnityEngine;

[System.Serializable]
public class Select : MonoBehaviour
{
	public Transform Menu;
	public Select()
	{
	}

	public  virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 250, 300, 50), "Select"))
		{
			Object.Destroy(GameObject.FindWithTag("WEAPON"));
			Menu.GetComponent<Start_Sim>().enabled = true;
		}
	}
}
