/*
 * Shows a bubble sprite that pops up. Run shows the given sprite, or its original one if UseSame
 * is set, at half scale. Update then grows it. CountDown hides it after the timer runs out, and
 * End hides it at once.
 */
using UnityEngine;

public class PupUp : MonoBehaviour {
	
	tk2dSprite sprite;
	
	float ShowTimer;
	
	public bool UseSame;
	int id;
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		sprite.renderer.enabled = false;
		
		id = sprite.spriteId;
	}
	
	void Update () {
		if(sprite.renderer.enabled){
			
			// Growth is 3 per second, so a bubble starting at 0.5 passes 0.85 in about 0.12 s. The
			// last step can overshoot.
			if(sprite.scale.x <=0.85f)
				sprite.scale += Vector3.one*Time.deltaTime*3;
		}
	}
	
	public void CountDown(){
		if(ShowTimer>0){
			ShowTimer-= Time.deltaTime;
			if(ShowTimer<=0){
				sprite.renderer.enabled = false;
			}
		}
	}
	
	public void End(){
		sprite.renderer.enabled = false;
	}
	
	public void Run(int Id, int showTimer){
		if(UseSame)
			Id = id;
		sprite.spriteId = Id;
		sprite.renderer.enabled = true;
		sprite.scale = Vector3.one * 0.5f;
		ShowTimer = showTimer;
	}
}
