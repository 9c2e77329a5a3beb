/*
 * When the application quits, this deletes the two share screenshots from the temporary cache
 * folder and shuts down the ADG banner; onApplicationPause does the same cleanup.
 */
using UnityEngine;
using System.IO;

public class EndCtr : MonoBehaviour{
	void onApplicationPause(){
		File.Delete(Application.temporaryCachePath + "/screenshotS.png");
		File.Delete(Application.temporaryCachePath + "/screenshotR.png");
		ADGUnitySDK.finishADG();
	}
	void OnApplicationQuit(){
		File.Delete(Application.temporaryCachePath + "/screenshotS.png");
		File.Delete(Application.temporaryCachePath + "/screenshotR.png");
		ADGUnitySDK.finishADG();
	}
}
