using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deathAnim : MonoBehaviour
{
	private AudioSource audio;
	public AudioClip death;

	
	// Start is called before the first frame update
	IEnumerator Start()
	{
		audio = GetComponent<AudioSource>();
		audio.clip = death;
		audio.Play();
		// Destruction waits the full clip length so the death sound is not cut off.
		yield return new WaitForSeconds(audio.clip.length);
		Destroy(gameObject);
	}
}
