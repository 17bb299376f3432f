/*
 * Runs on the object holding the tk2dCamera: Awake quits the app when the platform reports it as
 * not genuine, and Start copies the camera's native and scaled resolutions into GH.
 */
using UnityEngine;

public class GameHelper : MonoBehaviour {

	private float W;
	private float H;
	public tk2dCameraAnchor Anchor;

	public float TempX;
	public float TempY;

	// Use this for initialization
	void Awake () {
		AndroidAppCheck ();
		
	}
	void Start () {
		CalcScreen ();
	}
	 
	public void AndroidAppCheck()
    {
        if (!Application.genuineCheckAvailable) return;
        if (!Application.genuine)
        {
            Application.Quit();
        }
    }

	void CalcScreen(){
		GH.ScreenSize.x = GetComponent<tk2dCamera>().nativeResolutionWidth;
		GH.ScreenSize.y = GetComponent<tk2dCamera>().nativeResolutionHeight;
		
		GH.NewScreenPos = GetComponent<tk2dCamera>().ScaledResolution;

		GH.MouseStartPos.x = GH.NewScreenPos.x; 
		GH.MouseStartPos.y = GH.NewScreenPos.y;
		// MouseStartPos becomes scaled minus native resolution, the offset GH.GetMousePos
		// subtracts.
		GH.MouseStartPos.x -= GH.ScreenSize.x;
		GH.MouseStartPos.y -= GH.ScreenSize.y;
		
	}
	float DevidBiggest(float A, float B, bool R){
		A = B/A;
		return A;
	}
}
