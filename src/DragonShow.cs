/*
 * Drives the show dragon through the shared static delegates: jump, stop jump, fire, water and
 * singing each set typeActDragon and an animation trigger. Start caches the body, animator and
 * start position, subscribes to the delegates and places the flamethrower at the jaw. PrepareJump
 * makes the dragon run left until it hits a side bound trigger; that stops it, turns it to face
 * the other way and reopens CircleFire.canJump. StartJump then pushes it up and toward the side it
 * faces, and StopJump puts it back at the start with no gravity.
 */
using UnityEngine;
using System.Collections;

public class DragonShow : MonoBehaviour {
	Transform tranDragon;
	Rigidbody2D rigidDragon;
	Animator animDragon;
	Vector3 posStartDragon;

	DirectionDragon directionFace;
	DirectionDragon directionGo;
	public TypeActDragon typeActDragon;

	public GameObject effectHitGround1;
	public GameObject effectHitGround2;

	public GameObject flamethrowerFire;
	Transform jaw;

	public void StartJump() {
		typeActDragon = TypeActDragon.Jumping;
		animDragon.SetTrigger("nhay");
		if (directionFace == DirectionDragon.Right) {
			// The sign of x follows the facing side, so the jump goes the way the dragon looks.
			rigidDragon.AddForce (new Vector2 (320, 350), ForceMode2D.Force);
		} else {
			rigidDragon.AddForce (new Vector2 (-320, 350), ForceMode2D.Force);
		}
	}

	public void StopJump() {
		typeActDragon = TypeActDragon.Idle;
		tranDragon.position = posStartDragon;
		// Zero gravity together with zero velocity keeps the dragon parked at the start until
		// PrepareJump turns gravity back on.
		rigidDragon.gravityScale = 0;
		rigidDragon.velocity = Vector2.zero;
	}

	public void PrepareJump() {
		typeActDragon = TypeActDragon.Running;
		rigidDragon.gravityScale = 1;
	}

    public void Fire()
    {
        typeActDragon = TypeActDragon.Fire;
        animDragon.SetTrigger("fire");
        if (enableFire != null)
        {
            // Cancels any pending activation, so rapid fire calls leave only one delay running.
            StopCoroutine(enableFire);
        }
        enableFire = EnableFire();
        StartCoroutine(enableFire);
	}

    public void Water()
    {
        typeActDragon = TypeActDragon.Water;
        animDragon.SetTrigger("fire");
    }

    public void StartSing()
    {
        typeActDragon = TypeActDragon.Sing;
        animDragon.SetTrigger("hat");
    }

    public void StopSing()
    {
        typeActDragon = TypeActDragon.Idle;
        animDragon.SetTrigger("dungim");
    }

    // Use this for initialization
    void Start () {
		tranDragon = gameObject.transform;
		rigidDragon = gameObject.GetComponent<Rigidbody2D> ();
		animDragon = tranDragon.GetChild(0).GetComponent<Animator> ();
		posStartDragon = tranDragon.position;

		typeActDragon = TypeActDragon.Idle;
		directionFace = DirectionDragon.Left;

		// Handlers are added here and removed in OnDestroy, so the static delegates never keep a
		// destroyed dragon.
		ManagerDelegate.jump += StartJump;
		ManagerDelegate.stopJump += StopJump;
        ManagerDelegate.fire += Fire;
        ManagerDelegate.blowingWater += Water;
        ManagerDelegate.startSing += StartSing;
        ManagerDelegate.stopSing += StopSing;

		// Fixed child path into the model; changing the rig's hierarchy breaks this lookup.
		jaw = gameObject.transform.GetChild (0).GetChild (0).GetChild (2).GetChild (5).GetChild(1).GetChild(0).GetChild(0);
		flamethrowerFire.transform.position = jaw.position;
	}
	
	void OnDestroy() {
		ManagerDelegate.jump -= StartJump;
		ManagerDelegate.stopJump -= StopJump;
		ManagerDelegate.fire -= Fire;
		ManagerDelegate.blowingWater -= Water;
		ManagerDelegate.startSing -= StartSing;
		ManagerDelegate.stopSing -= StopSing;
	}

	// Update is called once per frame
	void Update () {
		if (typeActDragon == TypeActDragon.Running) {
			// Replaces the whole velocity each frame, so while running the dragon moves left at
			// 1.5 units per second and any vertical speed is cleared.
			rigidDragon.velocity = new Vector2 (-1.5f, 0);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		string tag = other.gameObject.tag;
        if (tag == "BoundShowRight")
        {
            typeActDragon = TypeActDragon.Idle;
            rigidDragon.velocity = Vector2.zero;
            animDragon.SetTrigger("dungim");
            // A positive x scale draws the dragon facing left; the left bound below uses a
            // negative x to make it face right.
            tranDragon.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            directionFace = DirectionDragon.Left;
            CircleFire.canJump = true;
        }
        else if (tag == "BoundShowLeft")
        {
            typeActDragon = TypeActDragon.Idle;
            rigidDragon.velocity = Vector2.zero;
            animDragon.SetTrigger("dungim");
            tranDragon.localScale = new Vector3(-0.01f, 0.01f, 0.01f);
            directionFace = DirectionDragon.Right;
            CircleFire.canJump = true;
        }
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Ground") {
			effectHitGround1.SetActive (true);
			effectHitGround2.SetActive (true);
		}
	}

    IEnumerator enableFire;
    IEnumerator EnableFire()
    {
        yield return new WaitForSeconds(0.3f);
        flamethrowerFire.SetActive(true);
    }
}
