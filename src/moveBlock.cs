/*
 * Pushes a hacked block away from the player once the player has stayed in its trigger for 30
 * frames, moving it through its CharacterController. The push follows only the main axis of the
 * offset, and only when that matches the direction the player is facing.
 */
using UnityEngine;

public class moveBlock : MonoBehaviour
{
	private CharacterController controller;
	public bool isHacked = false;
	public int frameCounter = 0;

	// Start is called before the first frame update
	void Start()
	{
		controller = gameObject.GetComponent<CharacterController>();
	}

	void OnTriggerStay(Collider col) {
		if (col.gameObject.name.Contains("player") && isHacked) {
			// OnTriggerStay runs every frame of contact, so the block moves after 30 frames of it.
			frameCounter++;
			if (frameCounter == 30) {
			float force = 1.25f;
			// Points from the player to the block, so the block moves away from the player.
			Vector3 dir = (col.gameObject.transform.position - gameObject.transform.position) * -1;
			float x = Mathf.Abs(dir.x);
			float y = Mathf.Abs(dir.y);
			// Keeps only the larger axis, so an offset of (2, 0.5, 0) becomes (2, 0, 0); an exact
			// diagonal becomes zero, which matches no facing below.
			if (x>y) {
				dir = new Vector3(dir.x,0,0);
			}
			if (y>x) {
				dir = new Vector3(0,dir.y,0);
			}
			if (y == x) {
				dir = new Vector3(0,0,0);
			}
			frameCounter = 0;
			// Facings 1 to 4 are right, left, up and down. The block moves only when the push
			// direction matches the facing, by 1.25 times the offset, so an offset of 2 moves it
			// 2.5 units.
			switch (col.gameObject.GetComponent<playerControl>().facing) {
				case 1:
					if (dir.normalized == Vector3.right) {
						controller.Move(dir * force);
					}
					break;
				case 2:
					if (dir.normalized == Vector3.left) {
						controller.Move(dir * force);
					}
					break;
				case 3: 
					if (dir.normalized == Vector3.up) {
						controller.Move(dir * force);
					}
					break;
				case 4:
					if (dir.normalized == Vector3.down) {
						controller.Move(dir * force);
					}
					break;
			}
			}
		}
	}
}
