/*
 * Runs one pond round. It pre-creates pools of stones, water rings and leaves, then lays out a
 * level from marker objects in the current background. Each frame it turns stone splashes into
 * rings that push leaves, and it declares the pond done once the placed leaves are in the goal.
 * PickLevel and StartMeny drive it through CreateLevel, Check and DropStones.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameScript : MonoBehaviour {
	public WaterRingPiceHandler WaterRing;
	public float DropStoneTimer = 0.4f;
	public GameObject RegularStone;

	public GameObject Leafimg; 
 	public List<Stone> RegularStones;
	public List<WaterRingPiceHandler> Waterrings;
	public List<Leaf> Leafs;

	public List<LevelBuild> levels;
	public List<GameObject> BackGrounds;
	public GameObject BackgroundInUse;

	public Goal GoalPref;

	public bool GameActive = false;

	int i;
	int p;

	float  CurrentDropStoneTime;

	public PupUp doneLevel;
	public bool InGame = false;
	public LoadImg LI;
	
	/// <summary>
	/// Pools are filled once and reused. Stones and rings are picked by their Free flag, and leaves
	/// by index, so at most 20 leaves fit one level.
	/// </summary>
	void Awake(){
		InGame = false;

		RegularStones = new List<Stone> (5); 
		for (i = 0; i < 10; i++) {
			RegularStones.Add(((GameObject)Instantiate(RegularStone)).GetComponent<Stone>());
		}
		Waterrings = new List<WaterRingPiceHandler> (30); 
		for (i = 0; i < 10; i++) {
			Waterrings.Add(((GameObject)Instantiate(WaterRing.gameObject)).GetComponent<WaterRingPiceHandler>());
		}
		Leafs = new List<Leaf> (10); 
		for (i = 0; i < 20; i++) {
			Leafs.Add(((GameObject)Instantiate(Leafimg.gameObject)).GetComponent<Leaf>());
		}

		// GoalPref is replaced by its spawned instance, so later Sett calls move that single goal.
		GoalPref = ((GameObject)Instantiate(GoalPref.gameObject)).GetComponent<Goal>();

		GameActive = true;

		gameObject.SetActiveRecursively (false);
	}
	int LeafCounterFree;
	public void CreateLevel(){

		// Closes the finished-pond popup if it is up, then clears rings and stones before the new
		// layout is placed.
		if (Showing) {
			doneLevel.End();
		}
		Showing = false;


		for (i = 0; i < Waterrings.Count; i++) {
				Waterrings[i].cleen();
		}
		for (i = 0; i < RegularStones.Count; i++) {
			RegularStones[i].End();
		}
		
		SettLevel (BackgroundInUse.GetComponentsInChildren<LevelItemScript> ());
	}

	public void Check(){
		if (PondDone) {
			CreateLevel();
		}
	}
	
	int LastGoalSaved;
	bool GoalUsed = false;
	void SettLevel(LevelItemScript[] Itemscripts){
		LI.Off ();
		PondDone = false;
		LeafCounterFree = 0;
		GoalUsed = false;
		GH.LeafsNeeded = 0;
		GH.LeafsInGoal = 0;
		for (i = 0; i < Leafs.Count; i++) {
			Leafs[i].Kill ();
		}

		
		for (i =0; i < Itemscripts.Length; i++) {
			if(Itemscripts[i].Item == ItemsE.Leaf){
			 	// Integer Random.Range gives 0 to 99, so a marker is used only on 0 to 20, about
			 	// 21 times in 100.
			 	if(Random.Range(0,100)>20){ continue;}
				Leafs[LeafCounterFree].Sett (Itemscripts[i].transform.position);				
				GH.LeafsNeeded++;
				LeafCounterFree++;
			}else if(Itemscripts[i].Item == ItemsE.Goal){
				// Saved before the random skip, so the last goal marker seen serves as the
				// fallback below.
				LastGoalSaved = i;
			 	if(Random.Range(0,100)>20){ continue;}
				GoalUsed = true;
				GoalPref.Sett (Itemscripts[i].transform.position, Itemscripts[i].transform.rotation);
			}
		}
		if (!GoalUsed) {
			GoalPref.Sett (Itemscripts[LastGoalSaved].transform.position,Itemscripts[LastGoalSaved].transform.rotation);

		}

	}

	bool PondDone = false;
	bool Showing = false;
	
	// Update is called once per frame
	void Update () {
		if (!GameActive) {
			return;
			
		}

		// Fires once per level; with no leaves picked, 0 <= 0 ends the pond at once. The stored
		// PondC count goes up by one.
		if (!Showing && GH.LeafsNeeded <= GH.LeafsInGoal) {
			Showing =true;
			PlayerPrefs.SetInt ("PondC",PlayerPrefs.GetInt("PondC",0)+1);

			doneLevel.Run(2,1);
			PondDone = true;
			LI.On(1);
		}




		if (CurrentDropStoneTime >= 0) {
						CurrentDropStoneTime -= Time.deltaTime;
				}
		
		for (i = 0; i < RegularStones.Count; i++) {
			if(RegularStones[i].Splach){
				GH.soundHandler.PlaySplachSound();
				RegularStones[i].Splach = false;
				CreateRing(RegularStones[i].transform.position,0.1f);				
			}
		}
		for (i = 0; i < Waterrings.Count; i++) {
			if(Waterrings[i].Free == false){
			for(p = 0; p < Leafs.Count; p++){
				Waterrings[i].CheckLeaf(Leafs[p]);
			}
			}
		}
	}
	void CreateRing(Vector3 pos, float StartScale){
		for (p = 0; p < 1; p++) {
						for (i = 0; i < Waterrings.Count; i++) {
								if (Waterrings [i].Free) {
					Waterrings[i].Run(pos,p*0.2f,0.015f*(1-p));
									break;
								}
						}
				}
	}
	public void DropStones(int Sort, Vector3 pos){
		// After any call past this check, the cooldown restarts at DropStoneTimer, even if no
		// stone was thrown.
		if (CurrentDropStoneTime > 0) {
						return;
				}
		if (Sort == 0) {
			//regular stones
			for (i = 0; i < RegularStones.Count; i++) {
				if(RegularStones[i].Free){
					RegularStones[i].Throw(pos);
					break;
				}
			}
		}
		CurrentDropStoneTime = DropStoneTimer;
	}
	
}
