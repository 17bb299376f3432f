using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Data holder for leaves, a goal and a background number. It has no logic.
/// </summary>
public class LevelBuild : MonoBehaviour {
	public List<GameObject> Leafs;
	public GameObject Goal;
	public int BackgroundNr;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
