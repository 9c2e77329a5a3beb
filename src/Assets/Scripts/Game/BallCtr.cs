/*
 * Moves a ball pickup left off-screen over a random 4 to 10 seconds, then destroys it. If it
 * touches Chara it is destroyed, and while fewer than seven are held it plays a sound and adds one
 * to the shared ball count.
 */
using UnityEngine;
using System.Collections;

public class BallCtr : MonoBehaviour {
	IEnumerator Start () {
		float moveTime=Random.Range(4.0f,10.0f);
		iTween.MoveTo(gameObject,new Vector3(-6.0f,transform.position.y,0.0f),moveTime);
		yield return new WaitForSeconds (moveTime);
		Destroy(this.gameObject);
	}
	void OnTriggerEnter2D(Collider2D c){
		if(c.name == "Chara"){
			Destroy(this.gameObject);
			if(GmMng.BlCnt<7){
				GameObject.Find("BallGet").audio.Play();
				GmMng.BlCnt++;
				}
			}
		}
}
