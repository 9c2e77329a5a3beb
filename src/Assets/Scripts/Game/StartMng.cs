/*
 * Shows the start screen's high score, enlarged on wide screens and shrunk on short ones. It also
 * resets the how-to flag and lights one ball icon per saved ball.
 */
using UnityEngine;

public class StartMng : MonoBehaviour {
	public GUIText HIGHSCORE;
	public GameObject[] Ball;
	public static bool HtFlag;
	void Awake () {
	}
	void Start () {
		HtFlag=false;
		BallCheck();
		if(Screen.width>=1080){
			HIGHSCORE.pixelOffset = new Vector2(0.0f,0.0f);
			HIGHSCORE.fontSize=148;
			}
		// A height of 800 or less overrides the wide-screen size with 50.
		if(Screen.height<=800){
			HIGHSCORE.fontSize=50;
			}
		HIGHSCORE.text = "HIGHSCORE\n" + PlayerPrefs.GetInt("recHS");
		}
	void BallCheck(){
		int pBlc=PlayerPrefs.GetInt("recBallCnt");
		for (int i = 0; i < pBlc; i++) {
			Ball[i].renderer.enabled=true;
		}
	}
}
