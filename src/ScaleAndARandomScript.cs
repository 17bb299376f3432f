/*
 * Makes a sprite's scale and alpha each drift toward random targets within their ranges at fixed
 * speeds. Once within 0.05 of its target, each value picks a new target.
 */
using UnityEngine;

public class ScaleAndARandomScript : MonoBehaviour {
	
	float CurrentAlpha, CurrentScale;
	float CurrentGoToAlpha, CurrentGoToScale;
	public float AlphaSpeed = 0.1f;
	public float ScaleSpeed = 0.1f;
	tk2dSprite sprite;
	Color C;
	public Vector2 AlphaRange;
	public Vector2 ScaleRange;
	
	void Start () {
		CurrentAlpha = 0.5f; 
		CurrentScale = 0.5f;
			
		
		sprite = GetComponent<tk2dSprite>();
		C = Color.white;
		CurrentGoToScale = Random.Range(ScaleRange.x, ScaleRange.y);
		CurrentGoToAlpha = Random.Range(AlphaRange.x, AlphaRange.y);
	}
	
	// Update is called once per frame
	void Update () {
		// Example: scale 0.5 heading to 0.8 at ScaleSpeed 0.1 takes about 2.5 s to come within
		// 0.05.
		if(D(CurrentScale,CurrentGoToScale)>0.05f){
			if(CurrentScale<CurrentGoToScale)
				CurrentScale += Time.deltaTime*ScaleSpeed;
			else
				CurrentScale -= Time.deltaTime*ScaleSpeed;
		}else{
			CurrentGoToScale = Random.Range(ScaleRange.x, ScaleRange.y);
		}
		
		if(D(CurrentAlpha,CurrentGoToAlpha)>0.05f){
			if(CurrentAlpha<CurrentGoToAlpha)
				CurrentAlpha += Time.deltaTime*AlphaSpeed;
			else
				CurrentAlpha -= Time.deltaTime*AlphaSpeed;
		}else{
			CurrentGoToAlpha = Random.Range(AlphaRange.x, AlphaRange.y);
		}
		sprite.scale = Vector3.one*CurrentScale;
		C.a = CurrentAlpha;
		sprite.color = C;
	}
	
	/// <summary>
	/// Returns the absolute difference of the two values.
	/// </summary>
	float D(float x, float x2){
		x -= x2;
		if(x <0)
			x = -x;
		return x;
	}
}
