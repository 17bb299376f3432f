/*
 * Sparkle loop. The sprite waits while invisible, then Randomase moves it to a random spot within
 * min/max and picks a drift, spin, scale and image. It fades in to 0.4 alpha, fades back out while
 * drifting, and then waits again.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomGlitter : MonoBehaviour {
	
	// how fast it blink
	public float ASpeed;
	public Vector2 max;
	public Vector2 min;
	
	Vector3 move;
	// how fast it move
	public float RandMovSpeedMax;
	
	// how many time to wait before blink
	public float randomTime = 1;
	float timer;
	
	//sprite
	tk2dSprite sprite;
	//std color
	Color C;
	
	public float RotationPower;
	
	//object scale min/max
	public Vector2 Scale;
	float gotoScale;
	
	// Imgs to random from
	public List<int> img;
	
	Vector3 tempPos;
	bool Show;
	float rotateforce;
	void Start () {
		
		sprite = GetComponent<tk2dSprite>();
		timer = Random.Range(0,randomTime);
		tempPos = transform.position;
		C = Color.white;
		C.a= 0;
		sprite.color = C;
	}
	
	void Update () {
		// Zero or negative alpha marks the idle phase. The wait timer also runs ASpeed times
		// faster.
		if(C.a<=0){	
			timer -= Time.deltaTime*ASpeed;
			if(timer <=0){
				Randomase();	
			}
			return;
		}
		
			
		
		if(Show){
			C.a += Time.deltaTime*ASpeed;
			// Once alpha passes 0.4 the fade-out starts. When alpha drops to zero or below, the
			// idle branch above takes over.
			if(C.a>=0.4){
				Show = false;	
			}
		}else{
			C.a -= Time.deltaTime*ASpeed;
		}
		// Scale moves 0.1 per second toward gotoScale and wobbles around it after reaching it.
		if(sprite.scale.x<= gotoScale)
			sprite.scale += Vector3.one*Time.deltaTime*0.1f;
		else
			sprite.scale -= Vector3.one*Time.deltaTime*0.1f;
		transform.position +=move*Time.deltaTime;
		sprite.color = C;
		transform.Rotate(Vector3.forward*Time.deltaTime*rotateforce);
	}
	
	public void Randomase(){
		move.x = Random.Range(-RandMovSpeedMax,RandMovSpeedMax);
		move.y= Random.Range(-RandMovSpeedMax, RandMovSpeedMax);
		tempPos.x = Random.Range(min.x,max.x);
		tempPos.y = Random.Range(min.y,max.y);
		transform.position = tempPos;
		
		// A small non-zero alpha lets the next Update leave the idle branch.
		C.a = 0.01f;
		Show = true;
		sprite.color = C;
		
		sprite.scale = Vector3.one * Random.Range(Scale.x, Scale.y);
		
		gotoScale = Random.Range(Scale.x, Scale.y);
		
		rotateforce = Random.Range(-RotationPower, RotationPower);
		// Random.Range with ints excludes the max, so any index of img can be picked, and img must
		// not be empty.
		sprite.spriteId =  img[Random.Range(0,img.Count)];
		timer = Random.Range(0,randomTime);
	}
}
