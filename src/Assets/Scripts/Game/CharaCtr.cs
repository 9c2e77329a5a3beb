/*
 * Fires bullets automatically during play and keeps Chara from falling below the ground line.
 */
using UnityEngine;
using System.Collections;

public class CharaCtr : MonoBehaviour {
	public GameObject BulletPrefab;
	public GameObject GameScene;
	private bool ShotFlag;
	public GameObject AtkV;
	public GameObject AtkPuV;
	void Update () {
		// ShotFlag lets only one normalShot run at a time, and the coroutine clears it after its
		// delay, so that delay sets the fire rate.
		if(GmMng.PlayFlag && !ShotFlag){
			StartCoroutine("normalShot");
		}
		// Below y = -0.84, Chara is made kinematic and snapped back, which acts as the floor; a
		// tap in BtnCtr turns physics back on.
		if(transform.position.y<-0.84f){
			rigidbody2D.isKinematic=true;
			transform.position=new Vector3(-2.6f,-0.84f,0.0f);
		}
	}
	IEnumerator normalShot () {
		ShotFlag=true;
		Vector3 cPosi = transform.position;
		GameObject bullet=(GameObject)Instantiate(BulletPrefab);
		bullet.transform.position = new Vector3(-1.75f,cPosi.y,cPosi.z);
		bullet.transform.parent = GameScene.transform;	
		// While SugeeFlag is set, shots come every 0.1 s with no voice; otherwise they come every
		// 0.5 s with the voice.
		if(GmMng.SugeeFlag){
			yield return new WaitForSeconds(0.1f);
		}else{
			AtkV.audio.Play();
			yield return new WaitForSeconds(0.5f);
		}
		ShotFlag=false;
	}
}
