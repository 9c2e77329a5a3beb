/*
 * While play is on, a tap wakes Chara's physics, gives it an upward velocity only at or below
 * height 1.8, and counts the tap toward the power bar.
 */
using UnityEngine;

public class BtnCtr : MonoBehaviour {
	public GameObject BulletPrefab;
	void OnMouseDown(){
		if(GmMng.PlayFlag){
			GameObject.Find("Chara").rigidbody2D.isKinematic=false;
			if(GameObject.Find("Chara").transform.position.y<=1.8f){
				GameObject.Find("Chara").rigidbody2D.velocity=Vector2.up*3.0f;
				}
			GmMng.McCnt++;
		}
	}
}
