/*
 * Every frame this sets the orthographic camera size so the visible width stays at targetWidthAnd
 * pixels, with the height scaled to the screen's aspect.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {
	public int targetWidth = 640;
	public int targetWidthPad = 768;
	public float pixelsToUnits = 100f;
	public static int targetWidthAnd = 680;
	// Update is called once per frame
	void Update () {
		// 基準幅とゲームスクリーンの比率を求める
		int heightAnd = Mathf.RoundToInt ((float)targetWidthAnd / Screen.width * Screen.height);
		// On a 1080x1920 screen, 680/1080*1920 rounds to 1209, so the size is 1209/100/2 = 6.045
		// units.
		camera.orthographicSize = heightAnd / pixelsToUnits / 2f;
	}
}
