/*
 * Fades in a screen sprite when Run is called. Each click then shows the next entry of Nr in one
 * of two PupUp bubbles. After the last entry, a click hides both bubbles, fades the screen out and
 * calls LI.On(1).
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoScreenScript : MonoBehaviour {
	
	tk2dSprite sprite;
	
	Color C;
	bool FeadIn;
	bool FeadOut;
	bool Done;
	public bool Activated;
	public PupUp BubblaOne;
	public PupUp BubblaTwo;
	public List<BubblaOrder> Nr;
	int OrderIndex;
	public tk2dSprite TapImg;
	public LoadImg LI;
	void Awake () {
		C = Color.white;
		C.a = 0;
		sprite = GetComponent<tk2dSprite>();
		sprite.color = C;
		TapImg.renderer.enabled = false;
		sprite.renderer.enabled = false;
	}
	
	void Update () {
		// Done only turns true once the fade-in finishes, so clicks during the fade are ignored.
		if(Done && Input.GetMouseButtonDown(0)){
			// With three entries, clicks one to three show bubbles and the fourth click starts the
			// fade-out.
			if(OrderIndex == Nr.Count){
				Done = false;
				FeadOut = true;
				BubblaOne.End();
				BubblaTwo.End();
				TapImg.renderer.enabled = false;
				return;
			}
			// BubblaNR 0 selects the first bubble, and any other value selects the second.
			if(Nr[OrderIndex].BubblaNR == 0){
				BubblaOne.Run(Nr[OrderIndex].BubblaImgNR,1);
			}else{
				BubblaTwo.Run(Nr[OrderIndex].BubblaImgNR,1);
			}
			OrderIndex++;
		}
		if(FeadIn){
			FeadInUpdate();
		}
		if(FeadOut){
			FeadOutUpdate();
		}
	}
	
	public void Run(){
		FeadIn = true;
		Activated = true;
		OrderIndex = 0;
		sprite.renderer.enabled = true;
		
	}
	
	public void FeadInUpdate(){
		if(C.a <1){
			C.a+= Time.deltaTime;
			sprite.color = C;
			if(C.a >= 1){
				Done = true;
				FeadIn = false;
				TapImg.renderer.enabled = true;
			}
		}
	}
	public void FeadOutUpdate(){
		if(C.a >0){
			C.a-= Time.deltaTime;
			sprite.color = C;
			if(C.a <= 0){
				Done = false;
				Activated = false;
				FeadOut = false;
				sprite.renderer.enabled = false;
				
				LI.On(1);
			}
		}
	}
}
