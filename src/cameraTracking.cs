using UnityEngine;

public class cameraTracking : MonoBehaviour
{
	private GameObject player;
	public Vector3 offset;
    // Start is called before the first frame update
	void Start()
	{
		player = universalFunctions.universalObjectSearch("player");
		// The offset is captured once from the scene layout, so the camera keeps that framing
		// while following.
		offset = transform.position - player.transform.position;
	}

    // Update is called once per frame
	void Update()
	{
		transform.position = player.transform.position + offset;
	}
}
