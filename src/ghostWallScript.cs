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
        
		// The wall opens once no object named "ghosts" remains; the sound is set just before this
		// object is destroyed.
		if (universalFunctions.universalObjectSearch("ghosts") == null) {
			audio.clip = open;
			audio.Play();
			Destroy(gameObject);
		}
	}
}
