using UnityEngine;

public class Collor : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Editor-only marker: a sphere of radius 10 at this object.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.DrawSphere (transform.position, 10);
		
	}
}
