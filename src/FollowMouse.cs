using UnityEngine;

public class FollowMouse : MonoBehaviour {

	Vector3 temp;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		temp = GH.GetMousePos (Input.mousePosition);
		// Depth is forced to -199 every frame, whatever z GetMousePos returns.
		temp.z = -199;
		transform.position = temp;
	}
}
