using UnityEngine;

public class Siffror : MonoBehaviour {

	public tk2dSprite img;
	public tk2dSprite img2;
	
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private string temp;
	
	/// <summary>
	/// Values under 10 get a leading zero, e.g. 7 shows 0 and 7. From 100 up, only the first two
	/// digits show.
	/// </summary>
	public void Sett(int ponds) {
		if(ponds<10) {
			img.spriteId = 0;
			img2.spriteId = ponds;
		}
		else {
			temp = ponds.ToString();
			img.spriteId = int.Parse(temp[0].ToString());
			img2.spriteId = int.Parse(temp[1].ToString());
		}
	}
}
