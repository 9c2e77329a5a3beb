/*
 * Runs one game round. It resets the shared static counters, plays a two-step start sequence, then
 * spawns enemies, Oppai items and balls while PlayFlag is set. Other scripts change the statics
 * for damage, taps, hits and balls, and Update turns them into three bars each frame. A full tap
 * bar starts a five-second SugeeFlag power-up, a full hit bar starts a five-second OppaiFlag
 * bonus, and an empty health bar ends play and swaps in the result scene.
 */
using UnityEngine;
using System.Collections;

public class GmMng : MonoBehaviour {
	public GameObject GameScene;
	public GameObject ResultScene;
	public GameObject Chara;
	public GameObject PwrUp;
	public GameObject BigOppai;
	public GameObject BigText1;
	public GameObject BigText2;
	public GameObject[] Enemy;
	public GameObject Oppai;
	public GameObject Ball;
	public GameObject BarK;
	public GameObject BarM;
	public GameObject BarW;
	public GUIText DispScore;
	/// <summary>
	/// These statics are shared with the pickup, enemy, button and result scripts, and Awake resets
	/// them for every new round.
	/// </summary>
	public static int GmScr;
	public static int BlCnt;
	public static int DmCnt;
	public static int McCnt;
	public static int WkCnt;
	public static bool PlayFlag;
	public static bool SugeeFlag;
	public static bool OppaiFlag;
	public GUIText BackLink;
	private int setHp=10;
	private int setMc=30;
	private int setWk=30;
	public GameObject Bgm;
	public GameObject PUSound;
	public GameObject AtkPuV;
	public GameObject OvrV;
	public GameObject OpMd;
	void Awake() {
		GmScr=0;
		// Unlike the other counters, BlCnt carries over between rounds from saved prefs.
		BlCnt=PlayerPrefs.GetInt("recBallCnt");
		DmCnt=0;
		McCnt=0;
		WkCnt=0;
		PlayFlag=false;
		SugeeFlag=false;
		OppaiFlag=false;
		}
	void Start () {
		// On screens 1080 px wide or more, the GUI texts are moved and doubled in size.
		if(Screen.width>=1080){
			DispScore.pixelOffset = new Vector2(-10.0f,-60.0f);
			DispScore.fontSize=DispScore.fontSize*2;
			}
		if(Screen.width>=1080){
			BackLink.pixelOffset = new Vector2(-10.0f,-70.0f);
			BackLink.fontSize=BackLink.fontSize*2;
			}
		StartCoroutine("StartCtr");
		}
	void Update () {
		DispScore.text = GmScr.ToString("N0");
		if(PlayFlag){
			// Health is the share of setHp not yet lost. With DmCnt at 4 the bar is 1 - 4/10 = 0.6
			// wide; at 10 it reaches 0 and the next frame takes the else branch.
			if(BarK.transform.localScale.x>0.0){
				float wdK=1.0f - ((float)DmCnt / setHp);
				BarK.transform.localScale = new Vector3(wdK, 1.0f, 1.0f);
			}else{
				// Clearing PlayFlag first stops tapping and shooting, then the spawners are
				// stopped by name before the finish sequence starts.
				PlayFlag=false;
				StopCoroutine("EnemyCtr");
				StopCoroutine("OppaiCtr");
				StopCoroutine("BallCtr");
				StartCoroutine("FinishCtr");
				}
			}
		// For the tap bar, 15 taps give 15/30 = 0.5. Once the scale reaches 1 the power-up starts,
		// and SugeeFlag keeps it from starting twice.
		if(BarM.transform.localScale.x<1.0){
			float wdM=((float)McCnt / setMc);
			BarM.transform.localScale = new Vector3(wdM, 1.0f, 1.0f);
		}else{
			if(!SugeeFlag){
			SugeeFlag=true;
			PUSound.audio.Play();
			PwrUp.renderer.enabled=true;
			AtkPuV.audio.Play();
			StartCoroutine("SugeeCtr");
				}
			}
		// The hit bar works the same way, with WkCnt over setWk of 30; EnemyCtr stops filling it
		// while OppaiFlag is set.
		if(BarW.transform.localScale.x<1.0){
			float wdW=((float)WkCnt / setWk);
			BarW.transform.localScale = new Vector3(wdW, 1.0f, 1.0f);
		}else{
			if(!OppaiFlag){
			OppaiFlag=true;
			BigOppai.renderer.enabled=true;
			OpMd.audio.Play();
			StartCoroutine("BonusCtr");
			}
		}
		}
	/// <summary>
	/// Each text shows for 1.21 s, and only after both does play begin and the three spawner loops
	/// start.
	/// </summary>
	IEnumerator StartCtr () {
		BigText1.renderer.enabled=true;
		yield return new WaitForSeconds (1.21f);
		BigText1.renderer.enabled=false;
		BigText2.renderer.enabled=true;
		yield return new WaitForSeconds (1.21f);
		Bgm.audio.Play();
		BigText2.renderer.enabled=false;
		PlayFlag=true;
		StartCoroutine("EnemyCtr");
		StartCoroutine("OppaiCtr");
		StartCoroutine("BallCtr");
		}
	IEnumerator EnemyCtr () {
		// This loop never exits; while PlayFlag is off it waits one frame at a time, so it idles
		// until stopped by name.
		while (true){
			if(PlayFlag){			
				yield return new WaitForSeconds (0.2f);
				// Random.Range with ints excludes its max, so this picks index 0 or 1 and only the
				// first two Enemy entries are used.
				GameObject enemy=(GameObject)Instantiate(Enemy[Random.Range(0,2)]);
				Vector3 p=enemy.transform.position;
				p.x=Random.Range(4.35f,6.0f);
				// When Chara is on the ground (below -0.8), spawn heights are limited to 0 to 3.3
				// instead of -1.45 to 3.3.
				if(Chara.transform.position.y<-0.8f){
					p.y=Random.Range(0.0f,3.3f);
				}else{
					p.y=Random.Range(-1.45f,3.3f);
					}
				enemy.transform.position=p;
				enemy.transform.parent = GameScene.transform;
				}
				else yield return null;
			}
		}
	IEnumerator OppaiCtr () {
		while (true){
			if(PlayFlag){			
				yield return new WaitForSeconds (0.5f);
				// This is a 1-in-10 roll every 0.5 s, but during OppaiFlag bonus time an item
				// spawns on every tick.
				int op = Random.Range(0,10);
				if(op==1 || OppaiFlag){
					GameObject oppai=(GameObject)Instantiate(Oppai);
					Vector3 p=oppai.transform.position;
					p.x=Random.Range(4.35f,6.0f);
					if(Chara.transform.position.y<-0.8f){
						p.y=Random.Range(0.0f,3.3f);
					}else{
						p.y=Random.Range(-1.45f,3.3f);
						}
					oppai.transform.position=p;
					oppai.transform.parent = GameScene.transform;
				}
				}
				else yield return null;
			}
		}
	IEnumerator BallCtr () {
		while (true){
			if(PlayFlag){			
				yield return new WaitForSeconds (1.0f);
				// This is a 1-in-20 roll each second, and it only spawns while fewer than seven
				// balls are held.
				int bl = Random.Range(0,20);
				if(bl==1 && BlCnt<7){
					GameObject ball=(GameObject)Instantiate(Ball);
					Vector3 p=ball.transform.position;
					p.x=Random.Range(4.35f,6.0f);
					if(Chara.transform.position.y<-0.8f){
						p.y=Random.Range(0.0f,3.3f);
					}else{
						p.y=Random.Range(-1.45f,3.3f);
						}
					ball.transform.position=p;
					ball.transform.parent = GameScene.transform;
				}
				}
				else yield return null;
			}
		}
	/// <summary>
	/// Ends the power-up after five seconds by emptying the tap count and bar, so Update can only
	/// start a new one after 30 more taps.
	/// </summary>
	IEnumerator SugeeCtr () {
		yield return new WaitForSeconds (5.0f);
		McCnt=0;
		BarM.transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
		SugeeFlag=false;
		PwrUp.renderer.enabled=false;
		AtkPuV.audio.Stop();
	}
	/// <summary>
	/// Ends the bonus after five seconds in the same way, using the hit count and bar.
	/// </summary>
	IEnumerator BonusCtr () {
		yield return new WaitForSeconds (5.0f);
		WkCnt=0;
		BarW.transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
		OppaiFlag=false;
		BigOppai.renderer.enabled=false;
		}
	/// <summary>
	/// Tips Chara on its side and waits 2.8 s for the voice. It then replaces the game scene with
	/// the result scene, whose RsltMng reads GmScr and BlCnt.
	/// </summary>
	IEnumerator FinishCtr () {
		GameObject.Find("Chara").transform.rotation = Quaternion.Euler (0.0f,0.0f,-90.0f);
		OvrV.audio.Play();
		yield return new WaitForSeconds (2.8f);
		Destroy(GameScene);
		Instantiate(ResultScene);
		}
}
