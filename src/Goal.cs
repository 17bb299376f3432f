/*
 * Shows the single goal marker. It stays hidden until Sett moves and rotates it into place, then
 * its sprite fades in at 0.7 alpha per second, reaching full in about 1.4 seconds.
 */
using UnityEngine;

public class Goal : MonoBehaviour {
	public bool Using;
	public tk2dSprite sprite;
	Color C;

	// Use this for initialization
	void Awake () {
		Using = false;
		sprite = GetComponent<tk2dSprite> ();
		sprite.renderer.enabled = false;
		C = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
				if (C.a < 1) {
			C.a += Time.deltaTime*0.7f;
			sprite.color = C;
				}
	}
	public void Sett(Vector3 pos, Quaternion rotation){
		pos.z = transform.position.z;
		transform.position = pos;
		transform.rotation = rotation;
		sprite.renderer.enabled = true;
		Using = true;
		C.a = 0;
		sprite.color = C;
		
	}
}
