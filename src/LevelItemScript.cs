/*
 * Tags a level spot as leaf, goal or other for GameScript.SettLevel, and draws it in the editor as
 * a green, red or black cube.
 */
using UnityEngine;

public class LevelItemScript : MonoBehaviour {

	public ItemsE Item;

	void OnDrawGizmos (){
		if (Item == ItemsE.Leaf) {
			Gizmos.color = Color.green;
		} else if (Item == ItemsE.Goal) {
			Gizmos.color = Color.red;			
		} else {
			Gizmos.color = Color.black;		
		}
		Gizmos.DrawCube (transform.position, Vector3.one * 20+ Vector3.forward * 50);
	}
}
[System.Serializable]
public class BubblaOrder{
	public int BubblaNR;
	public int BubblaImgNR;
}
