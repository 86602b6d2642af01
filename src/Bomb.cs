/*
 * When a drop is requested, moves the bomb above the sheep's x position and adds a Rigidbody so it
 * falls. After it hits the ground or the sheep, it removes the body and puts the bomb back at its
 * start.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour {
	
	public Transform sheep;
	public GameObject explosion;
	
	Vector3 originalPos;
	float delay;
	bool isHit;
	public static bool startDropping;
	public static bool initRigidBody = false;

	void Start () 
	{
		originalPos = transform.position;
		startDropping = false;
	}
	
	void Update () 
	{
		if(!startDropping)
			return;
		
		// Adding a body only when none exists keeps a bomb that is already falling from being
		// moved back up. The static flag is cleared after the check, so one request drops at most
		// once.
		if(initRigidBody && gameObject.rigidbody == null)
		{
			transform.position = new Vector3(sheep.position.x, originalPos.y, originalPos.z);
			gameObject.AddComponent("Rigidbody");
		}
		
		initRigidBody = false;
	}
	
	void OnCollisionEnter(Collision coll)
	{			
		if(!isHit)
		{		
			if(coll.gameObject.tag == "Ground")
			{
				isHit = true;
				Reset();
			}
			
			if(Sheep.state != Sheep.HIT_BOMB && coll.gameObject.tag == "Sheep")
			{
				Sounds.playCrashSound = true;
				Sounds.playCrySound = true;
				Sheep.state = Sheep.HIT_BOMB;				
				isHit = true;
				Instantiate(explosion, transform.position, Quaternion.identity);
				TextHeart.minusHeart = true;
				Reset();
			}
		}
	}
	
	/// <summary>
	/// The body is removed at 0.5 s and the position restored at 0.6 s, so the bomb has stopped
	/// falling before it returns; isHit ignores further collisions until then.
	/// </summary>
	void Reset()
	{
		StartCoroutine(DestroyRigidbody());		
		StartCoroutine(Reposition());
	}
	
	IEnumerator DestroyRigidbody()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(rigidbody);
	}
	
	IEnumerator Reposition()
	{		
		yield return new WaitForSeconds(0.6f);
		isHit = false;		
		transform.position = originalPos;
	}
}
