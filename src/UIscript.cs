using UnityEngine;

public class UIscript : MonoBehaviour {

    GameObject player;

    // Use this for initialization
    void Start() {
        player = universalFunctions.universalObjectSearch("player");
    }

    // Update is called once per frame
    void Update() {
        // One script drives several objects, and which branch runs is chosen by the object's name.
        if (gameObject.name.Contains("hp")) {
            Vector3 topLeft = Camera.main.ViewportToWorldPoint(new Vector3(0.01f, 0.95f, 1.0f));
            gameObject.transform.position = topLeft;
            if (gameObject.name.Contains("hpBar")) {
                // This works out to 2 × health. Example: health 60 gives missingWidth 80 and a
                // width of 120, against a background width of 200.
                float missingWidth = 200 - 2 * player.GetComponent<playerControl>().health;
                gameObject.transform.localScale = new Vector3(200 - missingWidth, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
            }
            if (gameObject.name.Contains("hpBKG")) {
                gameObject.transform.localScale = new Vector3(200, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
            }
        }

        if (gameObject.name.Contains("hackUI")) {
            // Depth 1 keeps it just in front of the camera.
            Vector3 cameraCenter = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1.0f));
            gameObject.transform.position = cameraCenter;
        }
    }
}
