/*
 * Drives the player character each frame. Axis input moves it through a CharacterController and
 * sets a four-way facing. Pressing z spawns a sword, and pressing x casts a ray along the facing
 * to start hacking a skeleton, ghost or moveable block. UIscript reads health and swordScript
 * reads facing. Objects are found by name substring through
 * universalFunctions.universalObjectSearch, which returns the first match or null.
 */
using UnityEngine;

public class playerControl : MonoBehaviour {
    public GameObject sword;
    public GameObject wepIdle;
    public GameObject deathAnim;
    public GameObject gameOver;
    public GameObject hackUI;
    LineRenderer line;
    public Material lineMaterial;

    CharacterController controller;
    AudioSource audio;

    int frameCounter = 0;
    public float speed = 6.0f;

    public AudioClip takeDamage;
    public AudioClip hitEnemy;
    public AudioClip hitBlock;
    public AudioClip keyGet;
    public AudioClip keyUse;
    public AudioClip heal;

    /// <summary>
    /// Direction code shared with swordScript and the hack ray: 1 is +x, 2 is -x, 3 is +y and 4 is
    /// -y.
    /// </summary>
    public int facing = 1;
    Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// UIscript draws the health bar at twice this value. A heart sets it back to 100 and each
    /// enemy contact takes 5, so 20 hits from full bring it to 0.
    /// </summary>
    public int health = 100;
    public bool hasKey = false;
    /// <summary>
    /// Set by a z press and cleared once no object named with "sword" is found, so a second swing
    /// cannot start meanwhile.
    /// </summary>
    bool swing = false;
    public bool hacking = false;
    bool knockback = false;
    /// <summary>
    /// Cleared on an enemy hit and set again when that enemy's trigger is left, so one contact
    /// costs health once.
    /// </summary>
    private bool canBeDamaged = true;

	// Use this for initialization
	void Start () {
        audio = gameObject.GetComponent<AudioSource>();
        controller = gameObject.GetComponent<CharacterController>();

        // The prefab is named first so that its clone, which gets a "(Clone)" suffix, still
        // contains "wepIdle" for the name searches in Update and on a swing.
        wepIdle.name = "wepIdle";
        Instantiate(wepIdle, gameObject.transform.position + new Vector3(2, 0, 0), Quaternion.identity);

        line = gameObject.GetComponent<LineRenderer>();
        line.material = lineMaterial;
        line.SetPosition(0, new Vector3(1000, 1000, 0));
        line.SetPosition(1, new Vector3(1000, 1000, 0));
        line.SetWidth(0.25f, 0.5f);
        line.SetVertexCount(2);
	}
	
	// Update is called once per frame
	void Update () {
        // Pins the player to the z = 1 plane each frame, whatever depth the controller's movement
        // left it at.
        transform.position = new Vector3(transform.position.x, transform.position.y, 1.0f);

        if (health <= 0) {
            Instantiate(deathAnim, gameObject.transform.position, Quaternion.identity);
            Instantiate(gameOver, gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // Once the swung sword no longer exists, the idle weapon is respawned if it is missing and
        // swing is cleared so z works again.
        GameObject swungSword = universalFunctions.universalObjectSearch("sword");
        if (swungSword == null) {
            GameObject idleWeapon = universalFunctions.universalObjectSearch("wepIdle");
            if (idleWeapon == null) {
                wepIdle.name = "wepIdle";
                Instantiate(wepIdle, gameObject.transform.position, Quaternion.identity);
            }
            swing = false;
        }

        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");
        // The larger axis decides the facing; equal magnitudes, including no input at all, keep
        // the last facing.
        if (Mathf.Abs(horizontal) > Mathf.Abs(vertical)) {
            if (horizontal > 0.0f) {
                facing = 1;
            }
            else {
                facing = 2;
            }
        }
        else if (Mathf.Abs(horizontal) < Mathf.Abs(vertical)) {
            if (vertical > 0.0f) {
                facing = 3;
            }
            else {
                facing = 4;
            }
        }

        // TransformDirection turns the input into world space using the player's rotation. After
        // scaling by speed and deltaTime, full right input at deltaTime 0.02 moves 6 × 0.02 = 0.12
        // units.
        moveDirection = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0.0f);
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;
        controller.Move(moveDirection * Time.deltaTime);

        // Attacking/Swing sword
        if (Input.GetKeyDown("z") && !swing) {
            sword.name = "sword";
            GameObject idleWeapon = universalFunctions.universalObjectSearch("wepIdle");
            Destroy(idleWeapon);
            Instantiate(sword, gameObject.transform.position, Quaternion.identity);

            audio.clip = hitEnemy;
            audio.Play();

            swing = true;
        }

        // Hack
        if (Input.GetKeyDown("x") && !hacking) {

            Vector3 dir = new Vector3(0, 0, 0);
            switch (facing) {
                case 1:
                    dir = new Vector3(1, 0, 0);
                    break;
                case 2:
                    dir = new Vector3(-1, 0, 0);
                    break;
                case 3:
                    dir = new Vector3(0, 1, 0);
                    break;
                case 4:
                    dir = new Vector3(0, -1, 0);
                    break;
            }

            Ray ray = new Ray(gameObject.transform.position, dir);

            hackUI.name = "hackUI";

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit)) {
                line.SetPosition(0, this.gameObject.transform.position);
                line.SetPosition(1, hit.point + hit.normal);
                line.enabled = true;

                // Only a target that is not yet hacked starts a hack. Hitting anything else still
                // shows the line but leaves hacking false.
                if (hit.collider.gameObject.name.Contains("skeleton") && !hit.collider.gameObject.GetComponent<skeleton>().isHacked) {

                    audio.clip = hitEnemy;
                    audio.Play();

                    hacking = true;
                    // The target is stored on the hackUI prefab before Instantiate, so the spawned
                    // copy carries the same hackedObject.
                    hackUI.GetComponent<hackingScript>().hackedObject = hit.collider.gameObject;
                    Instantiate(hackUI, gameObject.transform.position, Quaternion.identity);
                }

                else if (hit.collider.gameObject.name.Contains("ghosts") && !hit.collider.gameObject.GetComponent<ghost>().isHacked) {

                    audio.clip = hitEnemy;
                    audio.Play();

                    hacking = true;
                    hackUI.GetComponent<hackingScript>().hackedObject = hit.collider.gameObject;
                    Instantiate(hackUI, gameObject.transform.position, Quaternion.identity);
                }
                else if (hit.collider.gameObject.name.Contains("moveableBlock") && !hit.collider.gameObject.GetComponent<moveBlock>().isHacked) {
                    
                    audio.clip = hitEnemy;
                    audio.Play();

                    hacking = true;
                    hackUI.GetComponent<hackingScript>().hackedObject = hit.collider.gameObject;
                    Instantiate(hackUI, gameObject.transform.position, Quaternion.identity);
                }
            }
        }
        if (Input.GetKeyUp("x")) {
            line.enabled = false;
        }
        // The line hides when x is released, or after 16 shown frames, when the counter passes 15
        // and resets.
        if (line.enabled == true)
            frameCounter++;
        if (frameCounter > 15) {
            line.enabled = false;
            frameCounter = 0;
        }
    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Contains("heart")) {
            audio.clip = heal;
            audio.Play();
            health = 100;
        }
        if (col.gameObject.name.Contains("key")) {
            hasKey = true;
            audio.clip = keyGet;
            audio.Play();
            Destroy(col.gameObject);
        }
        // The door opens only while hasKey is set, and hasKey is not cleared here, so the key
        // stays usable.
        if (col.gameObject.name.Contains("lockedDoor")) {
            if (hasKey == true) {
                print("key used");
                audio.clip = keyUse;
                audio.Play();
                Destroy(col.gameObject);
            }
            else {
                print("You need the key");
            }
        }
        // Contact with a skeleton or ghost hurts only when the player is not hacking and has not
        // already been hit during this contact.
        if ((col.gameObject.name.Contains("skeleton") && canBeDamaged == true && !hacking) || (col.gameObject.name.Contains("ghosts") && canBeDamaged == true && !hacking)) {
            canBeDamaged = false;
            float force = 3f;
            Vector3 newMove = new Vector3(0, 0, 0);
            // Knockback goes against the facing, not away from the enemy: facing 1 pushes the
            // player 3 units along -x in a single Move.
            switch (facing) {
                case 1:
                    newMove = new Vector3(-1, 0, 0);
                    break;
                case 2:
                    newMove = new Vector3(1, 0, 0);
                    break;
                case 3:
                    newMove = new Vector3(0, -1, 0);
                    break;
                case 4:
                    newMove = new Vector3(0, 1, 0);
                    break;
            }
            controller.Move(newMove * force);

            audio.clip = takeDamage;
            audio.Play();

            health -= 5;
        }
    }
    void OnTriggerExit(Collider col) {
        if ((col.gameObject.name.Contains("skeleton") || col.gameObject.name.Contains("ghosts")) && canBeDamaged == false) {
            canBeDamaged = true;
        }
    }
}
