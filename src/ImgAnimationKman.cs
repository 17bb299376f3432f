/*
 * Plays a sprite through a timeline of stages. Each stage picks a random speed, growth, spin,
 * drift and target alpha from its ranges. The sprite then fades toward that alpha while it moves.
 * When it reaches the target, the next stage starts, and after the last stage the object destroys
 * itself. Awake starts stage 0, so TimeLineStats needs at least one entry.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ImgAnimationKmanStats{
	public Vector2 AlphaRandEnd; // rand for alpha
	public Vector2 AddRandScale;
	public Vector2 AddRandRotation;
	public Vector2 MovePosRandX;
	public Vector2 MovePosRandY;
	public Vector2 RandSpeed;
}

public class ImgAnimationKman : MonoBehaviour {
	
	public List<ImgAnimationKmanStats> TimeLineStats;
	public float AlphaStart = 0;
	public float StartScale = 0;
	float Speed;
	float AlphaEnd;
	float AddScale;
	float AddRotation;
	Vector3 MovePos;
	Color C;
	int Counter;
	tk2dSprite sprite;
	// Use this for initialization
	void Awake () {
		sprite = GetComponent<tk2dSprite>();
		C = Color.white;
		C.a = AlphaStart;
		Counter = 0;
		
		sprite.color = C;
		
		sprite.scale = Vector3.one * StartScale;
		Run(TimeLineStats[Counter]);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward*AddRotation*Time.deltaTime);
		transform.position += MovePos * Time.deltaTime;
		
		sprite.scale += Vector3.one*AddScale*Time.deltaTime;
		// The fade direction depends on whether the target is above or below the current alpha. If
		// alpha already equals AlphaEnd exactly, neither branch runs and the stage never advances.
		if(C.a < AlphaEnd){
			C.a += Time.deltaTime*Speed;
			if(C.a>= AlphaEnd){
				if(Counter<TimeLineStats.Count){
					Run(TimeLineStats[Counter]);
				}else{
					Destroy(gameObject);
					return;
				}
			}
		}else if(C.a > AlphaEnd){
			C.a-= Time.deltaTime*Speed;
			if(C.a <= AlphaEnd){
				if(Counter<TimeLineStats.Count){
					Run(TimeLineStats[Counter]);
				}else{
					Destroy(gameObject);
					return;
				}
			}
		}
		sprite.color = C;
		
	}
	
	void Run(ImgAnimationKmanStats CurrentStats){
		Speed = Random.Range(CurrentStats.RandSpeed.x,CurrentStats.RandSpeed.y);
		AddScale = Random.Range(CurrentStats.AddRandScale.x,CurrentStats.AddRandScale.y);
		AddRotation = Random.Range(CurrentStats.AddRandRotation.x,CurrentStats.AddRandRotation.y);
		MovePos.x = Random.Range(CurrentStats.MovePosRandX.x,CurrentStats.MovePosRandX.y);
		MovePos.y = Random.Range(CurrentStats.MovePosRandY.x,CurrentStats.MovePosRandY.y);
		AlphaEnd = Random.Range(CurrentStats.AlphaRandEnd.x,CurrentStats.AlphaRandEnd.y);
		// Counter now points at the next stage. With two stages, Awake leaves it at 1, so the
		// first target runs stage 1 and the second target destroys the object.
		Counter ++;
	}
}
