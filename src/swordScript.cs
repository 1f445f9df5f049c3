/*
 * Keeps a spawned sword 2 units off the player on the side given by playerControl.facing, turned
 * to point that way about z. Facing 1 puts it at +x with 0°, 2 at -x with 180°, 3 at +y with 90°
 * and 4 at -y with 270°. Start places it before its first frame, and Update repeats the placement
 * so the sword follows the player's moves and turns. A facing outside 1 to 4 leaves it where it
 * is.
 */
using UnityEngine;

public class swordScript : MonoBehaviour {
    GameObject player;
    // Use this for initialization
    void Start()
    {
        // The player is found once here by name and reused in Update.
        player = universalFunctions.universalObjectSearch("player");
        if (player.GetComponent<playerControl>().facing == 1) {
            gameObject.transform.position = player.transform.position + new Vector3(2, 0, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (player.GetComponent<playerControl>().facing == 2) {
            gameObject.transform.position = player.transform.position + new Vector3(-2, 0, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        if (player.GetComponent<playerControl>().facing == 3) {
            gameObject.transform.position = player.transform.position + new Vector3(0, 2, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        if (player.GetComponent<playerControl>().facing == 4) {
            gameObject.transform.position = player.transform.position + new Vector3(0, -2, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 270);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (player.GetComponent<playerControl>().facing == 1) {
            gameObject.transform.position = player.transform.position + new Vector3(2, 0, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (player.GetComponent<playerControl>().facing == 2) {
            gameObject.transform.position = player.transform.position + new Vector3(-2, 0, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        if (player.GetComponent<playerControl>().facing == 3) {
            gameObject.transform.position = player.transform.position + new Vector3(0, 2, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        if (player.GetComponent<playerControl>().facing == 4) {
            gameObject.transform.position = player.transform.position + new Vector3(0, -2, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 270);
        }
    }
}
