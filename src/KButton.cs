/*
 * Turns a position into a one-shot button press by hit-testing it against bounds that Start
 * computes, so Start must run before any check. Outside code calls CheckButton with a position. A
 * hit records the distance from the bounds centre and sets a pending press. Reading ButtonPressed
 * once clears that press. Update sets the transparency from Inactive and restores it when the 0.2
 * second press timer runs out.
 */
using UnityEngine;

public class KButton : MonoBehaviour {
	
	public Bounds Size;
	
	public Vector3 AddSize;
	
	public bool Toolkit;

	private bool Press;

	public float ButtonPressDist;
	
	public bool MoveUpOnPress;
	/// <summary>
	/// The getter clears the flag, so each press is reported to the first reader only.
	/// </summary>
	public bool ButtonPressed {
		get {
			if(Press) {
				Press = false;
				return true;
			}
			return false;
		}
		set {
			Press = value;
		}
	}
	
	public bool Inactive;

	private tk2dSprite sprite;
	
	private float timer;
	
	private Vector3 StartPos;
	
	private Color C;
	
	private bool Stop;
	
	void Start () {
		C = Color.white;
		sprite = GetComponent<tk2dSprite>();
		if(Toolkit) {
			// Sprite bounds are local, which is why ToolkitCheck adds the transform position.
			Size = sprite.GetBounds();
		}
		else {
			// Collider bounds are taken once in world space, so BoxCheck compares raw positions
			// and doesn't follow later movement.
			Size = gameObject.collider.bounds;
			gameObject.collider.enabled = false;
		}
		// Half of AddSize goes on each side, so an AddSize.x of 2 widens the box by 1 left and 1
		// right.
		Size.min -= AddSize*0.5f;
		Size.max += AddSize*0.5f;
		StartPos = transform.position;
	}
	
	void Update () {
		// Stop keeps the 0.3 press tint in place until the timer expires.
		if(!Stop)
		{
			if(Inactive) {
				C.a = 0.2f;
				if(Toolkit) {
					sprite.color = C;
				}
				else {
					renderer.material.color = C;
				}
			}
			else {
				C.a = 0.5f;
				if(Toolkit) {
					sprite.color = C;
				}
				else {
					renderer.material.color = C;
				}
			}
		}
		if(timer > 0) {
			timer -= Time.deltaTime;
			if(timer <= 0) {
				C.a = 0.3f;
				if(Toolkit) {
					sprite.color = C;
				}
				else {
					renderer.material.color = C;
				}
				Stop = false;
			}
		}
	}
	
	public bool ToolkitCheck(Vector3 Pos) {
		if(transform.position.x+Size.min.x > Pos.x) {
			return false;
		}
		if(transform.position.x+Size.max.x < Pos.x) {
			return false;
		}
		if(transform.position.y+Size.min.y > Pos.y) {
			return false;
		}
		if(transform.position.y+Size.max.y < Pos.y) {
			return false;
		}
				return true;
	}
	
	public bool BoxCheck(Vector3 Pos) {
		if(Size.min.x> Pos.x) {
			return false;
		}
		if(Size.max.x < Pos.x) {
			return false;
		}
		if(Size.min.y > Pos.y) {
			return false;
		}
		if(Size.max.y < Pos.y) {
			return false;
		}
		return true;
	}
	
	public bool CheckButton(Vector3 Pos) {
		if(Inactive) {
			return false;
		}
		if(Toolkit) {
			if(ToolkitCheck(Pos) == false) {
				return false;
			}
		} else {
			if(BoxCheck(Pos) == false) {
				return false;
			}
		}
		Vector2 tempVector = Vector2.zero;
		
		// For example, with the position at origin, a centre offset of (1,0) and a press at (4,4),
		// the vector is (-3,-4) and the distance is 5.
		tempVector.x = (Toolkit ? transform.position.x : 0)+Size.center.x-Pos.x;
		tempVector.y = (Toolkit ? transform.position.y : 0)+Size.center.y-Pos.y;
		
		ButtonPressDist = Vector2.Distance(tempVector, Vector2.zero);
		
		Press = true;
		timer = 0.2f;
		if(MoveUpOnPress)
		{
			C.a = 0.3f;
			if(Toolkit) {
				sprite.color = C;
			}
			else {
				renderer.material.color = C;
			}
		Stop = true;
		}
		return true;
	}
}
