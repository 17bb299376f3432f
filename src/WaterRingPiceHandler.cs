/*
 * Manages a ring made of child WaterRingPice parts. Run places it and, after an optional delay,
 * starts every part at the given scale. It stays busy until no part reports ActiveObject, and then
 * marks itself Free. Meanwhile CheckLeaf pushes leaves that touch a part.
 */
using UnityEngine;

public class WaterRingPiceHandler : MonoBehaviour {
	
	WaterRingPice[] rings;
	int i;
	public bool Free;
	float RunTimer;
	bool TempBool;
	float StartScale;
	float D;
	public Vector3 pos;
	

	// Use this for initialization
	void Awake () {
		rings = GetComponentsInChildren<WaterRingPice>();
		Free = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Free){
			if(RunTimer>0){
				RunTimer -= Time.deltaTime;
				if(RunTimer<=0){
					StartRun();
				}
			}else{
				TempBool = true;
				for(i = 0; i<rings.Length;i++){
					if(rings[i].ActiveObject){
						TempBool = false;
						break;
					}	
				}
				if(TempBool){
					Free = true;
				}
			}
		}
		
	}
	
	public void Run(Vector3 pos, float time, float startScale){
		StartScale = startScale;
		RunTimer = time;
		transform.position = pos;
		Free = false;
		// A zero delay starts the parts at once. Any other delay is counted down in Update.
		if(time == 0)
			StartRun();
	}
	
	public void StartRun(){
		for(i = 0; i<rings.Length;i++){
			rings[i].Run(StartScale);
		}
	}
	
	public void CheckLeaf(Leaf leaf){
		// Leaves are not pushed before the parts start.
		if(RunTimer>0)
			return;
		D = GH.CheckDis(leaf.transform.position, transform.position);
		if(D<220){
			for(i=0;i<rings.Length;i++){
				if(GH.CheckDis(leaf.transform.position, rings[i].img.transform.position) <40){
					// Clamping D at 20 caps the push. At D 20 the push is 200×0.25×35 =
					// 1750×deltaTime, and at D 120 it is 875×deltaTime. Each part near the leaf
					// adds its own push.
					if(D<20){
						D = 20;
					}
					leaf.AddForce(transform.position, (220-D)*0.25f*Time.deltaTime*35);
					
				}
			}
		}
	}
	
	public void cleen(){
		for(i = 0; i<rings.Length;i++){
			rings[i].End();
		}
	}
	
}
