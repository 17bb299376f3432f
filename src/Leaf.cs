/*
 * A pooled leaf moved by physics. Sett places it and fades it in, rings push it through AddForce,
 * and Update damps its motion. InGoal counts it in GH and lets it glide to rest, while Kill fades
 * it out and marks it inactive.
 */
using UnityEngine;

public class Leaf : MonoBehaviour {
	public Vector3 CurrentV;

	public float LeafSlowSpeed =6;
	public bool Active = false;

	tk2dSprite sprite;
	float TempSlowSpeed;
	bool Goal = false;
	Color C;
	bool Killing = false;


	// Use this for initialization
	void Awake () {
		Active = false;
		renderer.enabled = false;
		collider.enabled = false;
		sprite = GetComponent<tk2dSprite> ();
		C = Color.white;

	}
	// Update is called once per frame
	void Update () {
		if (Killing) {
			if (C.a >= 0) {
				C.a -= Time.deltaTime*0.7f;
				sprite.color = C;
				if(C.a <= 0){
					Killing = false;
					renderer.enabled = false;
					Active = false;

				}
				
				
			}
			return;
		}


		if (!Active) {
						return;
				}
		
	
		// Velocity and spin ease toward zero. After InGoal the rate scales by 0.3 of the entry
		// speed: a leaf entering at 10 units/s brakes at 6 * 3 = 18 units/s per second.
		rigidbody.velocity = Vector3.MoveTowards (rigidbody.velocity, Vector3.zero, Time.deltaTime * LeafSlowSpeed*TempSlowSpeed);
		rigidbody.angularVelocity = Vector3.MoveTowards (rigidbody.angularVelocity, Vector3.zero, Time.deltaTime * LeafSlowSpeed*TempSlowSpeed*0.1f);	


if (C.a < 1) {
			C.a += Time.deltaTime*0.7f;
			sprite.color = C;
				}
	}
	public void AddForce(Vector3 Pos, float force){
		// A leaf already in the goal ignores pushes.
		if (Goal) {
						return;
				}
		Pos = transform.position - Pos;
		Pos.Normalize ();
		rigidbody.AddForce (Pos * force);
	}
	public void Kill (){
		Killing = true;
		collider.enabled = false;

	}
	/// <summary>
	/// Alpha restarts at 0, so a reused leaf fades in again instead of popping up.
	/// </summary>
	public void Sett(Vector3 pos){
		Killing = false;
		pos.z = transform.position.z;
		transform.position = pos;
		Active = true;
		renderer.enabled = true;
		collider.enabled = true;
		sprite.spriteId = Random.Range (0,2);
		TempSlowSpeed = 1;
		Goal = false;
		rigidbody.velocity = Vector3.zero;
		C.a = 0;
		sprite.color = C;
	}

	public void InGoal(){
		TempSlowSpeed = rigidbody.velocity.magnitude* 0.3f;
		Goal = true;
		GH.LeafsInGoal++;
		collider.enabled = false;
	}
}
