/*
 * After the player enters its trigger, spins the object about its local up axis for 60 frames,
 * then snaps its rotation back to identity.
 */
using UnityEngine;

public class heartSpinner : MonoBehaviour
{
	private bool rotate = false;
	private int counter = 0;
	// Update is called once per frame
	void Update()
	{
		if (rotate) {
			transform.RotateAroundLocal(Vector3.up, Time.deltaTime * 20f);
			counter++;
		}

		if (counter >= 60) {
			rotate = false;
			transform.rotation = Quaternion.identity;
			counter = 0;
		}
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Contains("player")) {
			rotate = true;
		}
	}
}
