/*
 * While the game is active, each left click drops a stone at the mouse point through
 * GameScript.DropStones, unless a ray finds something in the way.
 */
using UnityEngine;

public class DropStone : MonoBehaviour {
	private Vector3 tempPos;
	private GameScript GS;
	LayerMask mask;
	// Use this for initialization
	void Start () {
		GS = GetComponent<GameScript>();
		mask = 9;
	}
	
	// Update is called once per frame
	void Update () {
		if(GS.GameActive)
			DropRegularStoneUpdate();
	}
	
	public void DropRegularStoneUpdate(){
		
	
		if(Input.GetMouseButtonDown(0)){
			
			tempPos = GH.GetMousePos(Input.mousePosition);
			tempPos.z = -500;
			// A collider hit on the ray that starts at z -500 and runs forward cancels the drop.
			if(Physics.Raycast( tempPos, Vector3.forward, 1000,mask))
				return;
			tempPos.z = -110;
			GS.DropStones(0,tempPos);
			
		}
	}
}
