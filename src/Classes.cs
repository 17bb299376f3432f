using UnityEngine;

public class Classes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
/// <summary>
/// Plain holder that pairs a texture with a link name.
/// </summary>
public class AddInfo{
	public Texture2D texture;
	public string linkname;
	
	public AddInfo(Texture2D Texture, string Linkname){
		texture = Texture;
		linkname = Linkname;
	}
	
}
