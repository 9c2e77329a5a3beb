/*
 * Handles taps on the result-screen buttons: back to the start scene, the more ad, retry, sharing
 * the score with a screenshot, and closing the level-up panel. While RsltMng.LvUpFlag is set only
 * Close responds, so the panel has to be closed first.
 */
using UnityEngine;
using System.Collections;
public class ResultMenu : MonoBehaviour {
	public GameObject StartScene;
	public GameObject GameScene;
	public GameObject ResultScene;
	public GameObject LvUpPrefab;
	IEnumerator OnMouseUp () {
		if(!RsltMng.LvUpFlag){
			// もどる
			if(this.name == "Back"){
				Destroy(GameObject.Find("ResultScene(Clone)"));
				Instantiate(StartScene);
			}
			if(this.name == "More"){
				IMobileSdkAdsUnityPlugin.show("YOUR_SPOT_ID_MORE");
			}
			if(this.name == "Retry"){
				Destroy(ResultScene);
				Instantiate(GameScene);
			}
			if(this.name == "Share"){
				string shareMsg = "I GOT " + GmMng.GmScr + " POWER!!\n" + "\n"
												+ "◆GOTTA POWER\n"
												+ "Android http://goo.gl/xciCng\n"
												+ "iPhone http://goo.gl/k3xPOn\n"
												+ "#GOTTAPOWER\n";
				// The capture is written at the end of the frame, so the coroutine yields one
				// frame before passing the path on.
				Application.CaptureScreenshot("screenshotR.png");
				yield return null;
				string path_r = Application.persistentDataPath+ "/screenshotR.png";
				SocialConnector.Share(shareMsg,string.Empty,path_r);
			}
		}
		if(this.name == "Close"){
			Destroy(LvUpPrefab);
			GameObject.Find("Score").guiText.enabled=true;
			RsltMng.LvUpFlag=false;
		}
	}
}
