/*
 * Moves an enemy left off-screen over a random 4 to 10 seconds, then destroys it. Its trigger
 * scores bullet hits and applies damage on contact with Chara.
 */
using UnityEngine;
using System.Collections;

public class EnemyCtr : MonoBehaviour {
	IEnumerator Start () {
		float moveTime=Random.Range(4.0f,10.0f);
		iTween.MoveTo(gameObject,new Vector3(-6.0f,transform.position.y,0.0f),moveTime);
		yield return new WaitForSeconds (moveTime);
		Destroy(this.gameObject);
		}
	void OnTriggerEnter2D(Collider2D c){
		// Hits only count left of x = 3. Each adds one point and, outside OppaiFlag bonus time,
		// also fills the WkCnt bar.
		if(c.name == "Bullet(Clone)"){
			if(transform.position.x<3.0f){
				GmMng.GmScr+=1;
				GameObject.Find("HitEn").audio.Play();
				Destroy(this.gameObject);
				if(!GmMng.OppaiFlag){
					GmMng.WkCnt++;
				}
				}
		}
		if(c.name == "Chara"){
			Destroy(this.gameObject);
			// While SugeeFlag is set, Chara takes no damage. The sound stops after nine hits, but
			// DmCnt still rises, and GmMng ends play when the bar empties at 10.
			if(!GmMng.SugeeFlag){
				if(GmMng.DmCnt<9){
					GameObject.Find("HitV").audio.Play();
				}
				GmMng.DmCnt++;
			}
			}
		}
}
