/*
 * Shows a pressed sprite when clicked, asks the hackingScript on the hackUI object to check the
 * entered code, and then restores the base sprite a few frames later.
 */
using UnityEngine;

public class compileButton : MonoBehaviour
{
	public Sprite baseSprite, clickedSprite;

	private int frameCounter = 0;
	private bool clickedSpriteUsed = false;
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		if (clickedSpriteUsed) {
			frameCounter++;
		}
		// The counter only advances while the pressed sprite shows, so the sprite reverts on the
		// sixth Update after a click.
		if (frameCounter > 5) {
			frameCounter = 0;
			gameObject.GetComponent<SpriteRenderer>().sprite = baseSprite;
			clickedSpriteUsed = false;
		}
	}

	void OnMouseDown() {
		gameObject.GetComponent<SpriteRenderer>().sprite = clickedSprite;
		clickedSpriteUsed = true;
		universalFunctions.universalObjectSearch("hackUI").GetComponent<hackingScript>().hackCheck();
	}
}
