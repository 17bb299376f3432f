/*
 * A pooled thrown stone. Throw shows it with a random sprite, and it spins and shrinks to half its
 * start scale. Splash then flags Splach for GameScript's ring and moves it 30 units along z. It
 * shrinks on to 30 percent, fades out and marks itself Free.
 */
using UnityEngine;

public class Stone : MonoBehaviour {

	public float FallSpeed = 0.4f;
	public bool Free = false;
	tk2dSprite imgSprite;
	public bool Splach;
	bool Under;
	Color C;
	public float rotspeed;
	public Vector3 StartScale;


	// Use this for initialization
	void Awake () {
		C = Color.white;
		Free = true;
		renderer.enabled = false;
		imgSprite = GetComponent<tk2dSprite> ();
		StartScale = imgSprite.scale;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Free) {
				if (!Under) {
			transform.Rotate (Vector3.forward * rotspeed * Time.deltaTime);
			imgSprite.scale -= Vector3.one*Time.deltaTime*FallSpeed;
			if (imgSprite.scale.x <= 0.5f*StartScale.x) {
				Splash ();

					}
				} else {
					if(imgSprite.scale.x <= 0.3f*StartScale.x)
						{
							C.a -= Time.deltaTime;
							imgSprite.color = C;
							if(C.a <= 0){
								Free = true;
								renderer.enabled = false;
							}

						}
						else{
							
						
						imgSprite.scale -= StartScale*Time.deltaTime*FallSpeed*0.5f;
						}
				}
				}




	}
	void Splash(){
		Splach = true;
		Under = true;
		transform.position += Vector3.forward*30;
		
	}
	public void Throw(Vector3 Pos){
		imgSprite.spriteId = Random.Range (17, 21);
		imgSprite.scale = StartScale;
		transform.position = Pos;
		Free = false;
		renderer.enabled = true;
		// Alpha starts at 2, so the final fade lasts two seconds, and the first one still looks
		// fully opaque.
		C.a = 2;
		imgSprite.color = C;
		Under = false;

	}
	public void End(){
		Free = true;
		renderer.enabled = false;
	}
}
