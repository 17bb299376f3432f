using UnityEngine;

public class OnTriggerEnterScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collider){
		// Only leaves may enter this trigger, as the Leaf component is used unchecked.
		collider.gameObject.GetComponent<Leaf> ().InGoal ();
	}
}
