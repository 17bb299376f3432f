/*
 * Runs a splash sequence as a state machine stepped once per frame, with every sprite sharing one
 * colour whose alpha is the fade value. spriteOne fades in, then the animation plays. After that
 * spriteOne fades out, spriteTwo fades in and out, and scene 1 loads.
 */
using UnityEngine;

public class StartScreenFead : MonoBehaviour {
	
	public tk2dSprite spriteOne;
	public tk2dSprite spriteTwo;
	
	public tk2dAnimatedSprite Animation;
	
	private int State;
	
	public Color TempC;

	public tk2dSprite LoadingBar;
	
	void Awake()
	{
		// A value of -1 stops the device screen from dimming.
		Screen.sleepTimeout = -1;	
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		TempC = Color.white;
		
		TempC.a = 0;
		
		spriteTwo.color = TempC;
		
		spriteOne.color = TempC;
		
		LoadingBar.color = TempC;
		
		State = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(State == 0)
		{
			TempC.a += Time.deltaTime;
			// Alpha rises at 1 per second, so this step lasts about 2 seconds.
			if(TempC.a > 2)
			{
				State = 1;
			}
			spriteOne.color = TempC;
		}
		else if(State == 1) {
			Animation.color = TempC;
			Animation.Play(0);
			State = 2;
		}
		else if(State == 2) {
			if(!Animation.Playing)
			{
				Debug.Log("hi");
				TempC.a = 0;
				Animation.color = TempC;
				State = 3;
				// Reset to full so state 3 fades spriteOne out over 1.25 seconds at 0.8 per
				// second.
				TempC.a = 1;
			}
		}
		else if(State == 3)
		{
			TempC.a -= Time.deltaTime*0.8f;
			if(TempC.a < 0)
			{
				State = 4;	
			}
			spriteOne.color = TempC;
		}
		else if(State == 4)
		{
			TempC.a += Time.deltaTime;
			if(TempC.a > 2)
			{
				State = 5;	
			}
			spriteTwo.color = TempC;
		}
		else if(State == 5)
		{
			TempC.a -= Time.deltaTime;
			
			spriteTwo.color = TempC;
			
			if(TempC.a < 0)
			{
				TempC.a = 1;
				LoadingBar.color = TempC;
				Application.LoadLevel(1);
			}
		}
	}
}
