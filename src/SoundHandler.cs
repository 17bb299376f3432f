/*
 * Central audio. Awake registers itself as GH.soundHandler and starts the looping menu music.
 * Callers set ChangeToClip and raise FeadOut. Update then fades the music out at FeedSpeed, swaps
 * in the clip and fades back in at 0.5 per second. A non-looping song queues the next one five
 * seconds before its end. A water track can change and fade alongside the music. PlayClip plays
 * one-shot effects on a pool of sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundHandler : MonoBehaviour {

	public List<AudioSource> soundSourses;
	
	public List<AudioClip> SplachSounds;
	
	// music at middle clips
	public List<AudioClip> Musics;
	
	// background water clips
	public List<AudioClip> BackgroundWater;
	
	public AudioSource BackGroundMusic;
	
	// water music to background at the same time as backGroundMusic
	public AudioSource BackGroundWater;
	
	int currentSong;
	
	int i;
	
	public AudioClip MenyMusic;
	public bool FeadOut;
	AudioClip ChangeToClip;
	float FeedSpeed;
	bool ChangeWater;
	int ChangeTo;
	public int CurrentSong{
		get{
			return currentSong;
		}
		set{
			currentSong = value;
		}
	}
		
	void Awake(){
		GH.soundHandler = this;
		BackGroundMusic.clip = MenyMusic;
		BackGroundMusic.Play();
		BackGroundWater.volume = 0;
	}
	
	// Update is called once per frame
	bool Water;
	void Update () {
		// Space seeks to 15 s before the end, which soon trips the five-second check below.
		if(Input.GetKeyDown(KeyCode.Space)){
			BackGroundMusic.time = BackGroundMusic.clip.length-15;
		}
		if(FeadOut){
			BackGroundMusic.volume -= Time.deltaTime*FeedSpeed;
			if(ChangeWater){
				BackGroundWater.volume -= Time.deltaTime*2;
			}
			if(BackGroundMusic.volume <=0 ){
				BackGroundMusic.clip = ChangeToClip;
				if(ChangeWater){
					// Random.Range(0,2) picks index 0 or 1, so BackgroundWater needs at least two
					// clips.
					BackGroundWater.clip = BackgroundWater[Random.Range(0,2)];
				}
				if(ChangeWater)
				BackGroundWater.Play();
				BackGroundMusic.Play();
				FeadOut = false;
			}
			
		}else{
			if(BackGroundMusic.volume <1){
				BackGroundMusic.volume += Time.deltaTime*0.5f;
				if(Water && ChangeWater){
					// Water only rises while the music is below 1. At 0.08 per second over a
					// two-second music fade-in, it gains at most about 0.16.
					BackGroundWater.volume += Time.deltaTime*0.08f;
				}
			}else if(!BackGroundMusic.loop){
				if(BackGroundMusic.clip.length -5 < BackGroundMusic.time){
					
					// Values 0–19 are possible, and 17 of 20 are above 2, so the water changes in
					// only 3 of 20 song changes.
					if(Random.Range(0,20)>2){
						ChangeWater = false;
					}else{
						ChangeWater = true;
					}
					Water = true;
					FeadOut = true;	
					currentSong ++;
					if(currentSong >= Musics.Count){
						currentSong = 0;
					}
					FeedSpeed = 0.5f;
					
					ChangeToClip = Musics[currentSong];
					
				}
			}
		}
		
	
	}
	
	
	public void PlaySplachSound(){
		PlayClip(SplachSounds[Random.Range(0,SplachSounds.Count)]);
	}
	
	public void PlayClip(AudioClip Clip){
		// The clip goes to the first idle source. If every source is busy, the clip is not played.
		for(i = 0; i<soundSourses.Count; i++){
			if(!soundSourses[i].isPlaying){
				soundSourses[i].clip = Clip;
				soundSourses[i].pitch = Random.Range(0.9f, 1.1f);
				soundSourses[i].Play();
				soundSourses[i].loop = false;
				break;
			}
		}
	}
	
	public void StartGameSound(){
		// Picks song 0–3, so Musics needs at least four clips.
		currentSong = Random.Range(0,4);
		
		
		ChangeToClip = Musics[currentSong];
		FeadOut = true;
		Water = true;
		BackGroundMusic.loop = false;
		// At 1.6 per second, full volume fades out in about 0.6 s.
		FeedSpeed = 1.6f;
		ChangeWater = true;
	}
	
	
	public void StartMenySound(){
		ChangeToClip = MenyMusic;
		FeadOut = true;
		Water = false;
		BackGroundMusic.loop = true;
		FeedSpeed = 1.3f;
		ChangeWater = true;
	}
	
	public void ForwardMusik(){
		// ForwardMusik steps the index down and wraps. With five songs, index 0 goes to 4.
		// BackwardMusik steps it up.
		currentSong --;
		if(currentSong <0 ){
			currentSong = Musics.Count-1;
		}
		ChangeToClip = Musics[currentSong];
		FeadOut = true;
		Water = true;
		BackGroundMusic.loop = false;
		FeedSpeed = 1.6f;
		if(Random.Range(0,20)>2){
			ChangeWater = false;
		}else{
			ChangeWater = true;
		}
	}
	public void BackwardMusik(){
		currentSong ++;
		if(currentSong >= Musics.Count){
			currentSong = 0;
		}
		ChangeToClip = Musics[currentSong];
		FeadOut = true;
		Water = true;
		BackGroundMusic.loop = false;
		FeedSpeed = 1.6f;
		if(Random.Range(0,20)>2){
			ChangeWater = false;
		}else{
			ChangeWater = true;
		}
	}
	
	
		
}
