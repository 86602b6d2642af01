/*
 * Drives the sheep's animator, turning and sideways walking each frame from the static state that
 * other scripts assign, such as Sounds setting SING and Touchscreen setting GOT_HIT. The static
 * walk, handsup, swing and reset flags are one-shot requests: Update clears each one as it acts on
 * it. A bomb hit plays once and starts a 0.7 s coroutine. That coroutine then moves the sheep to
 * DIE if Main.gameOver is set, or back to IDLE otherwise.
 */
using UnityEngine;
using System.Collections;

public class Sheep : MonoBehaviour {

	Animator animator;
	public const int IDLE = 1;
	public const int TALK = 2;
	public const int GOT_HIT = 3;
	public const int SING = 4;
	public const int GO_LEFT = 7;
	public const int GO_RIGHT = 8;
	public const int DIE = 9;
	public const int HIT_BOMB = 10;
	/// <summary>
	/// Static so other scripts steer the sheep by assigning it. Update re-reads it every frame.
	/// </summary>
	public static int state = IDLE;
	public static bool reset = false;
	public static bool walk = false;
	public static bool handsup = false;
	public static bool swing = false;
	/// <summary>
	/// Accumulates time while singing. Every 0.8 s a new dance move is chosen and the timer
	/// restarts.
	/// </summary>
	float danceTimer = 0f;
	float walkTimer = 0f;

	Vector3 left = new Vector3(-5,0,-5.5f);
	Vector3 right = new Vector3(5,0,-5.5f);
	Vector3 front = new Vector3(0,0,-10);

	Vector3 leftBorder;
	Vector3 rightBorder;
	bool isWalkTriggered = false;
	public static bool isDead;
	Vector3 originalPos;
	/// <summary>
	/// These guards let HitBomb and Die fire their trigger only once. The Reset coroutine or a
	/// reset request clears them again.
	/// </summary>
	bool isAnimationGotHitPlaying = false;
	bool isAnimationDiePlaying = false;
	int stateIdle;
	float footsteptimer = 0f;

	// Use this for initialization
	void Start () {
		isDead = false;
		stateIdle = Animator.StringToHash("Base Layer.Idle");
		originalPos = transform.position;
		animator = GetComponent<Animator>();
		// World points at the left and right screen edges, 5 units in front of the camera. GoLeft
		// and GoRight stop moving once the sheep's x passes them.
		leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0,0,5));
		rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1f,0,5));
	

	}
	
	// Update is called once per frame
	void Update () {

		// A reset is handled before the state checks, so the same frame already runs the IDLE
		// branch.
		if(Sheep.reset) {
			Sheep.reset = false;
			isAnimationDiePlaying = isAnimationGotHitPlaying = false;
			transform.position = originalPos;
			transform.eulerAngles = new Vector3(0,180,0);
			Main.gameOver = false;
			Sheep.state = Sheep.IDLE;
			animator.SetTrigger("TrigIdle");
		}
		if(Sheep.state == Sheep.SING) {
			danceTimer+=Time.deltaTime;
			if(danceTimer > 0.8f) {
				// With int bounds this returns 0 to 9. Walk and swing each come up 1 time in 10,
				// and hands-up 8 in 10 (case 1 plus the 7 default values).
				switch(Random.Range(0,10)) {
				case 0: Sheep.walk = true;
					break;
				case 1: Sheep.handsup = true;
					break;
				case 2: Sheep.swing = true;
					break;
				default: Sheep.handsup = true;
					break;

				}
				danceTimer = 0;
			}
			if(Sheep.walk) {
				Sheep.walk = false;
				animator.SetTrigger("TrigWalk");
			}
			if(Sheep.handsup) {
				Sheep.handsup = false;
				animator.SetTrigger("TrigHandsUp");
			}
			if(Sheep.swing) {
				Sheep.swing = false;
				animator.SetTrigger("TrigSwing");
			}

			
		} 
		else if(!Sheep.isDead && Sheep.state == Sheep.GO_LEFT) {
			GoLeft();
		} 
		else if(!Sheep.isDead && Sheep.state == Sheep.GO_RIGHT) {
			GoRight();
		} 
		else if(Sheep.state == Sheep.DIE) {
			Die();
		} 
		else if(Sheep.state == Sheep.GOT_HIT) {

			// The trigger is set on every frame while GOT_HIT holds. Touchscreen's coroutine
			// restores the state after 0.5 s.
			animator.SetTrigger("TrigGotHit");
		}

		else if(Sheep.state == Sheep.HIT_BOMB) {
			HitBomb();

		} else if(Sheep.state == Sheep.IDLE) {

			animator.SetTrigger("TrigIdle");
		}
		

		//trigger walking animation here if the state is not singing
		if(Sheep.walk) {
			Sheep.walk = false;
			animator.SetTrigger("TrigWalk");
		}

		// While the idle animation plays, the sheep eases its facing toward the front point
		// instead of snapping to it.
		if(animator.GetCurrentAnimatorStateInfo(0).nameHash == stateIdle) {
			Vector3 wantedPos = front - transform.position;
			Quaternion wantedRotation = Quaternion.LookRotation(wantedPos);
			transform.rotation = Quaternion.Slerp(
				transform.rotation,
				wantedRotation,
				Time.deltaTime*5);
		}
	
	}


	void Die() {
		if(!isAnimationDiePlaying) {
			isAnimationDiePlaying = true;
			animator.SetTrigger("TrigDie");
		}
	}

	void HitBomb() {
		if(!isAnimationGotHitPlaying) {
			isAnimationGotHitPlaying = true;
			animator.SetTrigger("TrigGotHit");
			StartCoroutine(Reset());
		}
	}

	/// <summary>
	/// Raises a walk request on each call. Once 0.2 s of walking has built up, it drops the state
	/// back to IDLE, so each move order walks the sheep for about 0.2 s.
	/// </summary>
	void walkAnimation() {
		walkTimer+=Time.deltaTime;
		Sheep.walk = true;
		if(walkTimer>0.2f) {
			walkTimer = 0;
			Sheep.state = IDLE;
			animator.SetTrigger("TrigIdle");
		}

	}

	void GoLeft() {
		// Plays a footstep roughly every 0.2 s while the sheep walks.
		footsteptimer+=Time.deltaTime;
		if(footsteptimer>0.2f) {
			footsteptimer=0;
			audio.Play();
		}

		Vector3 wantedPos = left - transform.position;
		// Zeroing y keeps the turn around the vertical axis only.
		wantedPos.y = 0;
		Quaternion wantedRotation = Quaternion.LookRotation(wantedPos);
		wantedRotation *= Quaternion.Euler(0,5,0);
		transform.rotation = Quaternion.Slerp(
			transform.rotation,
			wantedRotation,
			Time.deltaTime*5);

		walkAnimation();

		

		// Moves 2 world units per second toward negative x until the left border is reached.
		if (transform.position.x > leftBorder.x)
			transform.Translate(-Vector3.right*Time.deltaTime*2, Space.World);
		

	}

	void GoRight() {
		footsteptimer+=Time.deltaTime;
		if(footsteptimer>0.2f) {
			footsteptimer=0;
			audio.Play();
		}
		Vector3 wantedPos = right - transform.position;
		wantedPos.y = 0;
		Quaternion wantedRotation = Quaternion.LookRotation(wantedPos);
		wantedRotation *= Quaternion.Euler(0,-5,0);
		transform.rotation = Quaternion.Slerp(
			transform.rotation,
			wantedRotation,
			Time.deltaTime*5);

		walkAnimation();

		
		if(transform.position.x < rightBorder.x)
			transform.Translate(Vector3.right*Time.deltaTime*2, Space.World);

	}

	/// <summary>
	/// If the state is still HIT_BOMB and the game is over after 0.7 s, it switches to DIE so that
	/// Die plays on the next frame. Any other case returns the sheep to idle.
	/// </summary>
	IEnumerator Reset() {
		yield return new WaitForSeconds(0.7f);
		isAnimationGotHitPlaying = false;
		if(Sheep.state == Sheep.HIT_BOMB && Main.gameOver) {
			Sheep.state = Sheep.DIE;
		}
		else {
			Sheep.state = IDLE;
			animator.SetTrigger("TrigIdle");
		}

	}
}
