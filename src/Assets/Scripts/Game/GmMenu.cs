/*
 * The Back button stops play, destroys the game scene and spawns the start scene.
 */
using UnityEngine;

public class GmMenu : MonoBehaviour {
	public GameObject StartScene;
	public GameObject GameScene;
	void OnMouseUp () {
		if(this.name == "Back"){
			GmMng.PlayFlag=false;
			Destroy(GameScene);
			Instantiate(StartScene);
		}
	}
}
