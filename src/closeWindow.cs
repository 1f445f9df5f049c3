/*
 * Destroys the object this component is on when Escape is pressed.
 */
using UnityEngine;

public class closeWindow : MonoBehaviour
{
	void Update()
	{
		if (Input.GetKeyDown("escape")) {
			Destroy(gameObject);
		}
	}
}
