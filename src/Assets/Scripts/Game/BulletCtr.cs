/*
 * Sends a bullet right and slightly up over two seconds, then destroys it. Past x = 3 its collider
 * is disabled and it is removed early, matching EnemyCtr, which ignores hits beyond that line.
 */
using UnityEngine;
using System.Collections;

public class BulletCtr : MonoBehaviour {
	IEnumerator Start () {
		iTween.MoveTo(gameObject,new Vector3(5.0f,transform.position.y+0.5f,-9.0f),2.0f);
		yield return new WaitForSeconds (2.0f);
		Destroy(this.gameObject);
		}
	void Update () {
		if(transform.position.x>3.0f){
			collider2D.enabled=false;
			Destroy(this.gameObject);
		}
	}
}
