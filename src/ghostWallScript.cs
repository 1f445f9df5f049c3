using UnityEngine;

public class ghostWallScript : MonoBehaviour
{
	private AudioSource audio;
	public AudioClip open;
    // Start is called before the first frame update
	void Start()
	{
		audio = gameObject.GetComponent<AudioSource>();
	}

    // Update is called once per frame
	void Update()
	{
        
		// The wall opens once no object named "ghosts" remains; the sound plays from an object of
		// its own, as this one is destroyed.
		if (universalFunctions.universalObjectSearch("ghosts") == null) {
			AudioSource.PlayClipAtPoint(open, transform.position);
			Destroy(gameObject);
		}
	}
}
