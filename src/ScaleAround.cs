/*
 * Makes a sprite's scale breathe toward random targets at 0.05 per second. The first target comes
 * from 0.5–0.8, and later ones from 0.5–0.6.
 */
using UnityEngine;


public class ScaleAround : MonoBehaviour {
	float TargetScale;
	tk2dSprite Sprite;
	// Use this for initialization
	void Start () {
		Sprite = GetComponent<tk2dSprite>();
		TargetScale = Random.Range(0.5f,0.8f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Sprite.scale.x<TargetScale){
			Sprite.scale += Vector3.one*Time.deltaTime*0.05f;
			if(Sprite.scale.x>=TargetScale){
				// A new target is only chosen when the current one is crossed.
				TargetScale = Random.Range(0.5f,0.6f);
			}
		}else if(Sprite.scale.x>TargetScale){
			Sprite.scale -= Vector3.one*Time.deltaTime*0.05f;
			if(Sprite.scale.x <=TargetScale){
				TargetScale = Random.Range(0.5f,0.6f);
			}
		}
	}
}
