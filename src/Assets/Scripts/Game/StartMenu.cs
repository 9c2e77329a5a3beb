/*
 * Handles taps on the start-screen buttons: the how-to panel, the more link, sharing the best
 * score with a screenshot, and starting a game. While StartMng.HtFlag is set only Close responds,
 * so the how-to panel has to be closed first.
 */
using UnityEngine;
using System.Collections;

public class StartMenu : MonoBehaviour {
	public GameObject StartScene;
	public GameObject GameScene;
	public GameObject HowtoPrefab;
	public GameObject BestScore;
	IEnumerator OnMouseUp () {
		if(!StartMng.HtFlag){
		if(this.name == "Howto"){
			StartMng.HtFlag=true;
			BestScore.guiText.enabled=false;
			Instantiate(HowtoPrefab);
				}
		if(this.name == "More"){
			Application.OpenURL("http://ad.studio.example/applist/all.php?Name=GottaPower");
				}
		if(this.name == "Share"){
			string shareMsg = "MY RECORD is " + PlayerPrefs.GetInt("recHS") + " !!\n" + "\n"
												+ "◆GOTTA POWER\n"
												+ "Android http://goo.gl/xciCng\n"
												+ "iPhone http://goo.gl/k3xPOn\n"
												+ "#GOTTAPOWER\n";
			// The capture is written at the end of the frame, hence the one-frame yield before
			// sharing.
			Application.CaptureScreenshot("screenshotS.png");
			yield return null;
			string path_s = Application.persistentDataPath+ "/screenshotS.png";
			
			SocialConnector.Share(shareMsg,string.Empty,path_s);
		}
		// PlayFlag is cleared before the game scene appears; its GmMng sets it again after the
		// start texts.
		if(this.name == "Start"){
			GmMng.PlayFlag=false;
			Destroy(StartScene);
			Instantiate(GameScene);
				}
			}
		if(this.name == "Close"){
			Destroy(HowtoPrefab);
			GameObject.Find("BestScore").guiText.enabled=true;
			StartMng.HtFlag=false;
		}
	}
}
