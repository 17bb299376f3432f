/*
 * Expanding water ring built in Start from 12 rotated copies of Img. Run places it and resets full
 * alpha and the start scale. Update then grows and fades all copies and hides any copy whose rim
 * point touches a collider. The ring becomes Free once alpha reaches 0. CheckLeaf pushes leaves
 * that are near a visible rim point.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterRings : MonoBehaviour {
	public bool Free;
	public float ScaleSpeed;
	public float AlphaSpeed;
	public float MoveRotation = 30;
	public tk2dSprite Img;
	public List<tk2dSprite> Imgs;
	float CurrentScale;
	Color CurrentAlpha;
	public Vector3 StartScale;
	public GameObject S;
	int i;
	float D;
	public Vector3 pos;
	void Start () {
		CurrentAlpha = Color.white;
		CurrentAlpha.a = 0;
		Free = true;
		// With the default 30-degree step, 12 copies cover the full 360 degrees.
		for(int i = 0; i< 12;i++){
			GameObject ring = (GameObject)Instantiate(Img.gameObject);
			ring.transform.parent = transform;
			ring.transform.localPosition = Vector3.zero;
			ring.transform.Rotate(Vector3.forward*i*MoveRotation);
			Imgs.Add(ring.GetComponent<tk2dSprite>());
			Imgs[i].color = CurrentAlpha;
		}
		transform.Rotate(Vector3.forward*15);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!Free){
			CurrentScale += Time.deltaTime*ScaleSpeed;
			CurrentAlpha.a -= Time.deltaTime*AlphaSpeed;
			for(i= 0; i<Imgs.Count;i++){
				// A copy hidden with zero alpha stays hidden until Run resets it.
				if(Imgs[i].color.a ==0)
					continue;
				Imgs[i].scale = Vector3.one*CurrentScale;
				Imgs[i].color = CurrentAlpha;
				
				// The rim point lies CurrentScale×120 units along the copy's up axis, so at scale
				// 0.5 it is 60 units out.
				if(Physics.CheckSphere(transform.position +Imgs[i].transform.up*CurrentScale*120, 1)){
					Imgs[i].color = new Color(0,0,0,0);	
				}
			}
			
			if(CurrentAlpha.a <=0){
				Free = true;
			}
			pos = transform.position +Imgs[0].transform.up*CurrentScale*120;
			
		}
		
	}
	
	public void Run(Vector3 pos, float StartScale){
		// Keeps the ring's own depth and takes only x and y from the caller.
		pos.z = transform.position.z;
		transform.position = pos;
		for(int i = 0; i<Imgs.Count;i ++){
			CurrentScale = StartScale;
			Imgs[i].scale = Vector3.one*CurrentScale;
			CurrentAlpha.a = 1;
			Imgs[i].color = CurrentAlpha;
		}
		Free = false;
	}
	
	public void CheckLeaf(Leaf leaf){
		D = GH.CheckDis(leaf.transform.position, transform.position);
		if(D<100){
			for(i = 0; i<Imgs.Count;i ++){
				pos = transform.position +Imgs[i].transform.up*CurrentScale*120;
				if(GH.CheckDis(leaf.transform.position, pos)<10){
					// The push grows as the leaf nears the center. At D 40 it is 6.
					leaf.AddForce(transform.position, (100-D)*0.1f);
				}
				
			}
			
		}
	}
	
}
