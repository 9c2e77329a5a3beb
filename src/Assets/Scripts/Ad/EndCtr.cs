using UnityEngine;
using System.IO;

public class EndCtr : MonoBehaviour{
	void onApplicationPause(){
		string path_srnh = Application.temporaryCachePath + "/screenshotS.png";
		string path_srnr = Application.temporaryCachePath + "/screenshotR.png";
		File.Delete(path_srnh);
		File.Delete(path_srnr);
		ADGUnitySDK.finishADG();
	}
	void OnApplicationQuit(){
		string path_srnh = Application.temporaryCachePath + "/screenshotS.png";
		string path_srnr = Application.temporaryCachePath + "/screenshotR.png";
		File.Delete(path_srnh);
		File.Delete(path_srnr);
		ADGUnitySDK.finishADG();
	}
}
