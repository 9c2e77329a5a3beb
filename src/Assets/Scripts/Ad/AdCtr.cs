/*
 * Registers two full-screen ad spots and starts caching each one at startup. It then sets up the
 * ADGUnitySDK banner at bottom centre and initialises it. RsltMng and ResultMenu show the result
 * and more spots later.
 */
using UnityEngine;

public class AdCtr : MonoBehaviour {
	
	void Awake () {
		IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_SPOT_ID_RESULT");
		// 起動時にキャッシュ化開始
		IMobileSdkAdsUnityPlugin.start("YOUR_SPOT_ID_RESULT");
		IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_SPOT_ID_MORE");
		// 起動時にキャッシュ化開始
		IMobileSdkAdsUnityPlugin.start("YOUR_SPOT_ID_MORE");
		
		// ADGバナー
		ADGUnitySDK.IOSLocationID="YOUR_IOS_LOCATION_ID";
		ADGUnitySDK.AndroidLocationID="YOUR_ANDROID_LOCATION_ID";
		ADGUnitySDK.AdType="SP";
		ADGUnitySDK.IsIOSEasyPosition = true;
		ADGUnitySDK.Horizontal="CENTER";
		ADGUnitySDK.Vertical="BOTTOM";
		ADGUnitySDK.Width=0;
		ADGUnitySDK.Height=0;
		ADGUnitySDK.initADG();
	}
}
