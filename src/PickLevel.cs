/*
 * In-game controls over a pond. At start it picks a random background. A click near Next
 * cross-fades to a new random background and builds a level, while a click near Menu closes the
 * popup and returns to StartMeny. Hits are 2D distances in GH's mapped mouse space.
 */
using UnityEngine;

public class PickLevel : MonoBehaviour {
	public GameScript GS;
	tk2dSprite[] spritelist1;
	CloseLeaf[] Leaflist1;
	public GameObject Temp;
	int i;
	Color C;

	int CurrentBackGround;

	Vector3 lastMousePos;
	public tk2dSprite NextButton;
	public tk2dSprite MenyButton;
	public GameObject musikPlayer;
	public StartMeny GameMenyStart;
	int temp;
	bool Show = true;


	
	void Awake(){
		ShowHide(false);
	}
	
	void Start(){
		CurrentBackGround = Random.Range (0, GS.BackGrounds.Count);
		GS.BackgroundInUse = (GameObject)Instantiate (GS.BackGrounds [CurrentBackGround]);
		GS.CreateLevel ();
		
	}

	// Update is called once per frame
	bool FeadOut;
	void Update () {
		// Does nothing while the game object is inactive.
		if (!GS.gameObject.active) {
						return;
				}
		
		FeadUpdate ();
		//Move buttons
		if (MenyButton.scale.x > 1) {
			MenyButton.scale -= Vector3.one*Time.deltaTime*0.4f;
			}
		if (NextButton.scale.x > 1) {
			NextButton.scale -= Vector3.one*Time.deltaTime*0.4f;
			}
		
		if (Input.GetMouseButtonDown (0)) {
						//ButtonCheck

			if (CheckDis(GH.GetMousePos(Input.mousePosition),NextButton.transform.position) <100) {
				NextButton.scale = Vector3.one*1.2f;
								// A fade still running is cut short: the old background is
								// destroyed and the new one made opaque before the next fade
								// begins.
								if (Temp) {
					Destroy (Temp.gameObject);
									C.a =1;
									for (i = 0; i < spritelist1.Length; i++) {						
										spritelist1 [i].color = C;
									}
					
								}
				StartFeadOut(Random.Range (0,GS.BackGrounds.Count));

				GS.CreateLevel();
										
						}
			if (CheckDis(GH.GetMousePos(Input.mousePosition),MenyButton.transform.position) <100) {
			GS.doneLevel.End();
			MenyButton.scale = Vector3.one*1.2f;
				GameMenyStart.ReShow();
				GH.soundHandler.StartMenySound();
				GS.InGame = false;
			}
		}
		
	}
	public void ShowHide(bool B){
		NextButton.renderer.enabled = B;
		MenyButton.renderer.enabled = B;
		musikPlayer.SetActiveRecursively (B);
	
	}
	void StartFeadOut(int use){

			CurrentBackGround = use;
			FeadOut = true;
			Temp = GS.BackgroundInUse;
			// The old background moves 400 units along z so it sits behind the new one, which
			// starts transparent.
			Temp.transform.position += Vector3.forward * 400;
			GS.BackgroundInUse = (GameObject)Instantiate (GS.BackGrounds [use]);
			spritelist1 = GS.BackgroundInUse.GetComponentsInChildren<tk2dSprite> ();
			C = Color.white;
			C.a = 0;
			for (i = 0; i < spritelist1.Length; i++) {						
				spritelist1 [i].color = C;
			}
	}
	void FeadUpdate(){
		if (FeadOut) {
			C.a+=Time.deltaTime;
			for (i = 0; i < spritelist1.Length; i++) {						
				spritelist1 [i].color = C;
			}
			// Alpha rises one unit per second, so the fade takes about a second before the old
			// background is destroyed.
			if(C.a > 1){
				FeadOut = false;
				Destroy(Temp.gameObject);
			}

				}


	}
	float CheckDis ( Vector3 one, Vector3 two ){
		one.z = 0; two.z=0;
		return Vector2.Distance ( one, two);
	}
}
