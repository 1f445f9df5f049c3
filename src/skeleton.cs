/*
 * An enemy that patrols a square of waypoints and chases the player when within sightRange. It
 * takes sword damage only after it has been hacked. Start builds the path from dunPos and finds
 * the player. Update picks chase or patrol each frame and, once health reaches 0, spawns deathAnim
 * and destroys itself.
 */
using UnityEngine;

public class skeleton : MonoBehaviour
{
    GameObject player;

    public GameObject deathAnim;

    float distance;
    
    public Vector3[] waypoint;

    float curTime;

    public int health = 100;

    CharacterController controller;
    Vector3 moveDirection = Vector3.zero;
    AudioSource audio;

    public AudioClip invulnerable;
    public AudioClip damage;

    bool canBeDamaged = true;

    public bool isHacked = false;
    public float sightRange = 10.0f;
    float chaseSpeed = 0.05f;
    public float patrolSpeed = 6.0f;

    public bool loop = true;

    public float pauseDuration = 0;
    public int dunPos = 0;
    int currentWaypoint = 0;
    bool walking = false;

    // Use this for initialization
    void Start () {
        audio = gameObject.GetComponent<AudioSource>();

        // The waypoints form a 5-unit square from the spawn point and end back at it. dunPos 1
        // goes right then up, 2 goes up then left and 3 goes left then down; other values leave
        // all four at the origin.
        waypoint = new Vector3[4];
        Vector3 loc = gameObject.transform.position;
        if(dunPos == 1) {
            waypoint[0] = loc + new Vector3(5, 0, 0);
            waypoint[1] = loc + new Vector3(5, 5, 0);
            waypoint[2] = loc + new Vector3(0, 5, 0);
            waypoint[3] = loc;
        }

        else if(dunPos == 2) {
            waypoint[0] = loc + new Vector3(0, 5, 0);
            waypoint[1] = loc + new Vector3(-5, 5, 0);
            waypoint[2] = loc + new Vector3(-5, 0, 0);
            waypoint[3] = loc;
        }
        else if (dunPos == 3) {
            waypoint[0] = loc + new Vector3(-5, 0, 0);
            waypoint[1] = loc + new Vector3(-5, -5, 0);
            waypoint[2] = loc + new Vector3(0, -5, 0);
            waypoint[3] = loc;
        }
        controller = gameObject.GetComponent<CharacterController>();
        player = universalFunctions.universalObjectSearch("player");
        distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
    }
	
	// Update is called once per frame
	void Update () {

        if(health <= 0) {
            Instantiate(deathAnim, gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);

        }

        distance = Vector3.Distance(player.transform.position, gameObject.transform.position);

        if(distance <= sightRange) {
            // Chasing moves 5% of the full offset each frame, so a player 8 units away gives a
            // 0.4-unit step.
            controller.Move((player.transform.position - gameObject.transform.position) * chaseSpeed);
        }
        else if(distance > sightRange && currentWaypoint < 4) {
            patrol();
        }
        else {
            // With loop off, the skeleton stays put after the fourth waypoint unless the player
            // comes in sight.
            if (loop) {
                currentWaypoint = 0;
            }
        }
    }

    void OnTriggerEnter(Collider col) {
        // Only a hacked skeleton is hurt, and at 25 per hit it takes 4 hits from 100. canBeDamaged
        // blocks repeat hits until the sword leaves the trigger.
        if (col.gameObject.name.Contains("sword") && canBeDamaged == true && isHacked) {
            canBeDamaged = false;
            float force = 1.25f;
            // Knockback pushes away from the player by 1.25 times the offset, so a player 2 units
            // away gives a 2.5-unit push.
            Vector3 newMove = -1 * (player.transform.position - gameObject.transform.position);
            controller.Move(newMove * force);

            audio.clip = damage;
            audio.Play();

            health -= 25;
        }
        else if (col.gameObject.name.Contains("sword") && isHacked == false) {
            audio.clip = invulnerable;
            audio.Play();
        }
    }
    void OnTriggerExit(Collider col) {
        if (col.gameObject.name.Contains("sword")) {
            canBeDamaged = true;
        }
    }

    void patrol() {
        Vector3 target = waypoint[currentWaypoint];
        Vector3 moveDir = target - transform.position;
        if (moveDir.magnitude < 0.5f) {
            // A curTime of 0 means no pause is running. The first frame within 0.5 units starts
            // one, and after pauseDuration seconds the next waypoint is taken.
            if (curTime == 0)
                curTime = Time.time;
            if (Time.time - curTime >= pauseDuration) {
                currentWaypoint++;
                curTime = 0;
            }
        }
        else
            controller.Move(moveDir.normalized * patrolSpeed * Time.deltaTime);
    }

}
