/*
 * Holds state shared across scripts: screen values that GameHelper fills, the sound handler, and
 * the leaf counters that GameScript resets and Leaf.InGoal raises. It also maps mouse pixels into
 * world space.
 */
using UnityEngine;

public static class GH {
	public static Vector2 MouseScale;
	public static Vector2 MouseStartPos;
	public static Vector2 ScreenSize;
	public static Vector2 NewScreenPos;

	public static float TempX;
	public static float TempY;
	public static Vector3 CorrectMouse;




	public static SoundHandler soundHandler;

	public static int LeafsNeeded = 0;
	public static int LeafsInGoal = 0;

	/// <summary>
	/// The pixel is turned into a 0–1 fraction, scaled by the scaled resolution, then shifted by
	/// MouseStartPos; e.g. 0.5 * (1200 + 240) - 240 = 480.
	/// </summary>
	public static Vector3 GetMousePos(Vector3 pos){
		pos.x /= Screen.width;
		pos.y /= Screen.height;
		pos.x *= (NewScreenPos.x + MouseStartPos.x);
		pos.y *= (NewScreenPos.y + MouseStartPos.y);
		pos.x -= MouseStartPos.x;
		pos.y -= MouseStartPos.y;
		
		return pos;
	}
	
	public static float CheckDis (Vector3 pos1, Vector3 pos2)
	{
		pos1.z = 0;
		pos2.z = 0;
		return Vector3.Distance (pos1, pos2);
		
	} 

}
