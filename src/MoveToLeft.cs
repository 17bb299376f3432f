/*
 * Slides a sprite right at 3 units per second while it is visible. Once its alpha hits zero it
 * waits for the sprite to reappear, then snaps it back to its start position.
 */
using UnityEngine;

public class MoveToLeft : MonoBehaviour {
	bool RePos = false;
	Vector3 StartPos;
	tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		RePos = false;
		StartPos = transform.localPosition;
		sprite = GetComponent<tk2dSprite> ();
	}
	
	// Update is called once per frame
	void Update () {
	if (RePos) {
			if(sprite.color.a > 0){
				sprite.renderer.enabled = true;
				RePos = false;
				transform.localPosition = StartPos;
			}


		} else if (sprite.color.a <= 0) {
						sprite.renderer.enabled = true;
						RePos = true;
				}
		if (sprite.color.a > 0) {		
						transform.localPosition += Vector3.right * 3 * Time.deltaTime;
				}
	}
}
