/*
 * Music controls that act on the shared GH.soundHandler. A click goes to the first button it hits,
 * which plays, pauses or changes the song. The Play and Pause buttons are then set from whether
 * music is playing. The song label follows CurrentSong through NameImgId, which needs an entry for
 * each song index.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusikPlayer : MonoBehaviour {
	public GameScript GS;
	public KButton Pause;
	public KButton Play;
	public KButton Forward;
	public KButton BackWards;
	public tk2dSprite soundtext;
	public bool InGame;
	float dis;
	int PrevSong;
	public List<int> NameImgId;
	// Use this for initialization
	void Start () {
		// Play and Pause are kept opposite, so only the one that makes sense can be pressed.
		if(!GH.soundHandler.BackGroundMusic.isPlaying){
			Play.Inactive = false;
			Pause.Inactive = true;
		}else{
			Pause.Inactive = false;
			Play.Inactive = true;
		}
		
		PrevSong = GH.soundHandler.CurrentSong;
		soundtext.spriteId = NameImgId[PrevSong];
	
	}
	
	// Update is called once per frame
	void Update () {
		// While the game object is inactive, input is skipped and the buttons are set as if music
		// were playing.
		if(!GS.gameObject.active){
			Play.Inactive = true;
			Pause.Inactive = false;
			return;
		}
		
		
		// The buttons are checked in order, so one click triggers at most one action.
		if(Input.GetMouseButtonDown(0)){
			if(Play.CheckButton(GH.GetMousePos(Input.mousePosition))){
				GH.soundHandler.BackGroundMusic.Play();
			}else if(Pause.CheckButton(GH.GetMousePos(Input.mousePosition))){
				GH.soundHandler.BackGroundMusic.Pause();
			}else if(Forward.CheckButton(GH.GetMousePos(Input.mousePosition))){
				GH.soundHandler.ForwardMusik();
			}else if(BackWards.CheckButton(GH.GetMousePos(Input.mousePosition))){
				GH.soundHandler.BackwardMusik();
			}
			if(!GH.soundHandler.BackGroundMusic.isPlaying){
				Play.Inactive = false;
				Pause.Inactive = true;
			}else{
				Pause.Inactive = false;
				Play.Inactive = true;
			}
		}
		// CurrentSong is polled, so the label also updates when SoundHandler advances the song on
		// its own.
		if(PrevSong != GH.soundHandler.CurrentSong){
			soundtext.spriteId = NameImgId[GH.soundHandler.CurrentSong];
			PrevSong = GH.soundHandler.CurrentSong;
		}
	
	}
}
