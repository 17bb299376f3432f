/*
 * Animates one water ring piece as three sprite copies started 0.3 seconds apart. Each moves
 * outward along the piece's start direction, growing and fading. A box collider is stretched by
 * the start scale, and a trigger hit on it speeds the fading. Run resets it, and it ends itself
 * once the last copy has faded.
 */
using UnityEngine;

public class WaterRingPice : MonoBehaviour {
	public bool ActiveObject;
	public tk2dSprite img;
	private tk2dSprite img2;
	private tk2dSprite img3;
	public tk2dSprite useimg;
	Vector3 dir;
	float Scale;
	float Speed = 115;
	float CurrentSpeed;
	float ScaleSpeed = 0.5f;
	float Aspeed = 0.4f;

	Color C;
	public BoxCollider Box;

	Vector3 boxScale;
	Vector3 tempValue;
	float AddASpeed;

	float Img2Timer;
	float Img3Timer;
	float AddedTimer;
	
	
	void Awake(){
		// Two extra copies of useimg go under img's parent, so the piece draws three sprites.
		img2 = ((GameObject)Instantiate (useimg.gameObject,img.transform.position,img.transform.rotation)).GetComponent<tk2dSprite> (); 
		img3 = ((GameObject)Instantiate (useimg.gameObject,img.transform.position,img.transform.rotation)).GetComponent<tk2dSprite> (); 
		img2.transform.parent = img.transform.parent;
		img3.transform.parent = img.transform.parent;
		ActiveObject = false;
		C = Color.white;
		img.renderer.enabled = false;
		img2.renderer.enabled = false;
		img3.renderer.enabled = false;
		// dir comes from img's placement before Run zeroes it, giving the outward line all three
		// copies follow.
		dir = img.transform.localPosition;
		dir.Normalize ();
		boxScale = Box.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (!ActiveObject) {
			return;
		}
		
		ImgChange ();
		// C holds the third copy's alpha after ImgChange. With no boost, the piece ends 0.6 + 1 /
		// 0.4 = 3.1 seconds after Run.
		if (C.a <= 0) {
			End ();
		}
			tempValue = boxScale;
			tempValue.x *= Scale;
			Box.transform.localScale = tempValue;
			// Read only while Scale is under 0.7, and reading clears it. A hit speeds fading, to
			// 0.4 + 0.36 per second for the third copy.
			if(Scale < 0.7f && Box.gameObject.GetComponent<TriggerActive>().TriggerIsActive){
				AddASpeed = 0.6f;		
			}
	}
	void ImgChange(){
			AddedTimer+= Time.deltaTime;
		
			//1
			C.a = 1- AddedTimer*(Aspeed+AddASpeed);
			img.scale = Vector3.one * Scale + Vector3.one* AddedTimer*ScaleSpeed;
			// Distance grows with time and CurrentSpeed; e.g. Scale 0.1 after one second gives
			// (0.1 + 0.5) * 116.5 ≈ 70 units.
			img.transform.localPosition = dir * (Scale + AddedTimer*ScaleSpeed)*CurrentSpeed; 
			img.color = C;
		
			//2
			C.a = 1- (AddedTimer-Img2Timer)*(Aspeed+AddASpeed*0.8f);
			img2.scale = Vector3.one * Scale +Vector3.one* (AddedTimer-Img2Timer)*ScaleSpeed;
			img2.transform.localPosition = dir * (Scale + (AddedTimer-Img2Timer)*ScaleSpeed)*CurrentSpeed;
			img2.color = C;
		// Before its delay passes, a copy's time term is negative and its alpha above 1, so its
		// scale is zeroed to keep it hidden.
		if (img2.color.a > 1) {
			img2.scale = Vector3.zero;
				}
			//3
			C.a = 1- (AddedTimer-Img3Timer)*(Aspeed+AddASpeed*0.6f);
			img3.scale = Vector3.one * Scale +Vector3.one* (AddedTimer-Img3Timer)*ScaleSpeed;
			img3.transform.localPosition = dir * (Scale + (AddedTimer-Img3Timer)*ScaleSpeed)*CurrentSpeed;
			img3.color = C;
		if (img3.color.a > 1) {
					img3.scale = Vector3.zero;
				}
		
			
			CurrentSpeed += Time.deltaTime * 1.5f;
		
	}
	public void End(){
		img.renderer.enabled = false;
		img2.renderer.enabled = false;
		img3.renderer.enabled = false;
		ActiveObject = false;

	}
	public void Run(float StartScale){
		ActiveObject = true;
		Box.GetComponent<TriggerActive>().TriggerIsActive = false;
		C.a = 0.8f;
		Scale = StartScale;
		AddASpeed = 0;
		img.renderer.enabled = true;
		img2.renderer.enabled = true;
		img3.renderer.enabled = true;
		img2.scale = Vector3.zero;
		img3.scale =Vector3.zero;
		img.transform.localPosition = Vector3.zero;
		img.scale = Vector3.one * Scale;
		img.color = C;
		tempValue = boxScale;
		tempValue.x *= Scale;
		Box.transform.localScale = tempValue;
		Img2Timer =0.3f;
		Img3Timer = 0.6f;
		AddedTimer= 0;
		CurrentSpeed = Speed;
	}
}
