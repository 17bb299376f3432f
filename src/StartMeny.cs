/*
 * Start menu that shows the count of cleaned ponds from PlayerPrefs and handles Start, Info and
 * Quit clicks. Start activates the game and fades the menu out over a second, showing PickLevel's
 * controls halfway. ReShow fades the menu back in, hides those controls halfway and deactivates
 * the game when fully shown. Done halts updates until ReShow.
 */
using UnityEngine;

public class StartMeny : MonoBehaviour {

	public tk2dSprite StartButton;
	public tk2dSprite InfoButton;
	public tk2dSprite QuitButton;
	bool reShow = false;
	bool showHide = true; 
	tk2dSprite[] sprites;
	bool Start = false;
	int i;
	Color C;
	bool Done = false;

	public GameObject Game;

	public InfoScreenScript infoScreen;

	public int PondClensed;
	public Siffror siffror;
	public PickLevel pl;
	public LoadImg LI;
	Vector3 mousePos;
	
	// Use this for initialization
	void Awake () {
		sprites = GetComponentsInChildren<tk2dSprite> ();
		C = Color.white;
		// The game stays off until Start is clicked.
		Game.SetActiveRecursively (false);
		PondClensed = PlayerPrefs.GetInt("PondC",0);
		siffror.Sett (PondClensed);
		LI.On (2);
	}
	// Update is called once per frame
	void Update () {
		if (Done) {
						return;
				}
		
		//Move buttons
		if (StartButton.scale.x > 0.4f) {
			StartButton.scale -= Vector3.one*Time.deltaTime* 0.1f;
			}
		if (InfoButton.scale.x > 0.4f) {
			InfoButton.scale -= Vector3.one*Time.deltaTime*0.1f;
			}
		// While the info screen is open, the menu neither fades nor reads clicks.
		if (!infoScreen.Activated) {
						if (reShow) {
								C.a += Time.deltaTime;
								for (i = 0; i < sprites.Length; i++) {
										// Renderers switched off at the end of the fade-out are
										// turned back on here.
										if (!sprites [i].renderer.enabled) {
												sprites [i].renderer.enabled = true;
										}
										sprites [i].color = C;
								}
								if (!showHide) {
										if (C.a > 0.5f) {
												showHide = true;
												pl.ShowHide (false);
										}
								}
								if (C.a >= 1) {
										reShow = false;
										Game.SetActiveRecursively (false);
								}
						} else {

								CheckMouseLeafUpdate ();
								if (Start) {
					LI.Off();
										C.a -= Time.deltaTime;
										for (i = 0; i < sprites.Length; i++) {
												sprites [i].color = C;
												if (showHide) {
														if (C.a < 0.5f) {
																showHide = false;
																pl.ShowHide (true);
														}
												}
												if (C.a <= 0) {
														sprites [i].renderer.enabled = false;
												}

										}
										if (C.a <= 0) {
												Done = true;
										}
								}
						}
				}
	}
	public void ReShow(){
		  PondClensed = PlayerPrefs.GetInt("PondC",0);
		siffror.Sett (PondClensed);
		reShow = true;
		Start = false;
		Done = false;
		LI.On (4);
	}
	void CheckMouseLeafUpdate (){
		if (Input.GetMouseButtonDown (0)) {
			mousePos = GH.GetMousePos(Input.mousePosition);
			// Hit radius is 80 for Start and 50 for Info and Quit, and only the first match in
			// that order acts.
			if (CheckDis(mousePos,StartButton.transform.position) <80) {
				StartButton.scale = Vector3.one*0.5f;
					GH.soundHandler.StartGameSound();
					Game.SetActiveRecursively (true);
				// Check rebuilds the level only if the previous pond was finished.
				Game.GetComponent<GameScript>().Check();
					Start = true;
			} else if (CheckDis(mousePos,InfoButton.transform.position) <50) {
				InfoButton.scale = Vector3.one*0.5f;
				infoScreen.Run();
					LI.Off();
				
			} else if (CheckDis(mousePos,QuitButton.transform.position) <50) {
				QuitButton.scale = Vector3.one*0.5f;
				Application.Quit();
			}
		}
	}
	
	float CheckDis ( Vector3 one, Vector3 two ){
		one.z = 0; two.z=0;
		return Vector2.Distance ( one, two);
	}
}
