/*
 * Drives an enemy that starts in a random direction, keeps moving at a fixed speed, takes sword
 * damage only once it is hacked, and spawns a death effect when its health runs out. canBeDamaged
 * allows one sword hit per contact and is reset when the sword leaves the trigger or can no longer
 * be found.
 */
using UnityEngine;

public class ghost : MonoBehaviour
{
	public int health = 100;
	public float force = 10f;
	public bool canBeDamaged = true;
	private GameObject player;
	public GameObject deathAnim;
	public float speed = 10f;
	private CharacterController controller;
	private AudioSource audio;
	public AudioClip invulnerable, damage;
	public bool isHacked = false;
	// Start is called before the first frame update
	void Start()
	{
		audio = gameObject.GetComponent<AudioSource>();
		player = universalFunctions.universalObjectSearch("player");
		gameObject.GetComponent<Rigidbody>().velocity = Random.onUnitSphere * force;
	}

	// Update is called once per frame
	void Update()
	{
		// Each hit removes 34, so health goes from 100 to 66, then 32, then -2, and the third hit
		// kills.
		if (health <= 0) {
			Instantiate(deathAnim, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if (universalFunctions.universalObjectSearch("sword") == null) {
			canBeDamaged = true;
		}
		// Rescales the velocity to speed every frame, so bounces and knockback change only the
		// direction; a zero velocity stays zero.
		gameObject.GetComponent<Rigidbody>().velocity = speed * gameObject.GetComponent<Rigidbody>().velocity.normalized;
		
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Contains("sword") && canBeDamaged && isHacked) {
			canBeDamaged = false;
			float force = 0.25f;
			// The knockback points away from the player, and the next Update rescales it to speed.
			Vector3 dir = (player.transform.position - gameObject.transform.position) * -1;
			gameObject.GetComponent<Rigidbody>().velocity = dir*force;
			audio.clip = damage;
			audio.Play();
			health -= 34;
		}
		else if (col.gameObject.name.Contains("sword") && !isHacked) {
			audio.clip = invulnerable;
			audio.Play();
		}
		// Bounces away from an object named ghosStopper; as with knockback, Update then sets the
		// magnitude back to speed.
		if (col.gameObject.name.Contains("ghosStopper")){
			float force = 10f;
			Vector3 dir = (col.transform.position - gameObject.transform.position)*-1;
			gameObject.GetComponent<Rigidbody>().velocity = dir*force;
		}
	}

	void OnTriggerExit(Collider col) {
		if (col.gameObject.name.Contains("sword")) {
			canBeDamaged = true;
		}
	}
}
