/*
 * Latches a trigger hit: reading TriggerIsActive tells whether a collider entered since the last
 * read, then clears the flag.
 */
using UnityEngine;

public class TriggerActive : MonoBehaviour {
	
	private bool triggerIsActive = false;
	
	private bool temp;
	
	public bool TriggerIsActive
	{
		get{temp = triggerIsActive; TriggerIsActive = false; return temp;}
		set{triggerIsActive = value;}
	}
	void OnTriggerEnter(Collider C){
		TriggerIsActive = true;
	}
}
