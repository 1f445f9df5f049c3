/*
 * Loads the winScreen scene when the player enters this trigger; startGameButton loads testLevel
 * instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelLoad : MonoBehaviour
{
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Contains("player")) {
			SceneManager.LoadScene("winScreen");
		}
	}

	void startGameButton() {
		SceneManager.LoadScene("testLevel");
	}
}
