/*
 * Quits the application while Escape is held, or loads the testLevel scene while Return is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exitScript : MonoBehaviour
{
	void Update()
	{
		if (Input.GetKey("escape")) {
			Application.Quit();
		}
		
		if (Input.GetKey("return")) {
			SceneManager.LoadScene("testLevel");
		}
	}
}
