using UnityEngine;

/// <summary>
/// Holds only the BackGroundInfo number, and the update hooks do nothing.
/// </summary>
public class CloseLeaf : MonoBehaviour {
	public int BackGroundInfo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
