/*
 * Sets up the result screen. It shows the result ad and the round's score, updates the saved ball
 * count and level, and records a new high score with a blinking marker.
 */
using UnityEngine;
using System.Collections;
public class RsltMng : MonoBehaviour {
	public GameObject[] Ball;
	public GUIText PLAYSCORE;
	public GameObject Record;
	public GameObject LvUpPrefab;
	public static bool LvUpFlag;
	void Awake() {
		IMobileSdkAdsUnityPlugin.show("YOUR_SPOT_ID_RESULT");
	}
	void Start () {
		if(Screen.width>=1080){
			PLAYSCORE.pixelOffset = new Vector2(0.0f,0.0f);
			PLAYSCORE.fontSize=148;
			}
		if(Screen.height<=800){
			PLAYSCORE.fontSize=50;
			}
		PLAYSCORE.text = "PLAYSCORE\n" + GmMng.GmScr;
		int PLV = PlayerPrefs.GetInt("recPLV");
		// At level 7 nothing changes here. Seven balls earn a level: below level 6 the count
		// resets to 0, while going from 6 to 7 keeps it at 7, so the start screen keeps showing
		// all seven.
		if(PLV<7){
			if(GmMng.BlCnt>=7){
				if(PLV<6){
					PlayerPrefs.SetInt("recBallCnt", 0);
						}else{
					PlayerPrefs.SetInt("recBallCnt", 7);
					}
				PLAYSCORE.enabled=false;
				LevelUp();
				PlayerPrefs.SetInt("recPLV", PLV + 1);
			}else{
				// Otherwise the round's count is saved and shown as ball icons.
				PlayerPrefs.SetInt("recBallCnt", GmMng.BlCnt);
				BallCheck();
				}
			}
		if(GmMng.GmScr>PlayerPrefs.GetInt("recHS")){
			PlayerPrefs.SetInt("recHS", GmMng.GmScr);
			StartCoroutine("NewRec");
		}
		}

	/// <summary>
	/// Blinks the record marker five times, 0.8 s off then 0.8 s on, and leaves it visible.
	/// </summary>
	IEnumerator NewRec () {
		Record.renderer.enabled=true;
			for (int i = 0; i < 5; i++){
				yield return new WaitForSeconds(0.8f);
				Record.renderer.enabled=false;
				yield return new WaitForSeconds(0.8f);
				Record.renderer.enabled=true;
			}
	}
	void BallCheck(){
		int pBlc=PlayerPrefs.GetInt("recBallCnt");
		for (int i = 0; i < pBlc; i++) {
			Ball[i].renderer.enabled=true;
		}
	}
	/// <summary>
	/// LvUpFlag blocks the other result buttons until Close in ResultMenu clears it.
	/// </summary>
	void LevelUp(){
		LvUpFlag=true;
		GameObject.Find("Score").guiText.enabled=false;
		Instantiate(LvUpPrefab);
	}
}
