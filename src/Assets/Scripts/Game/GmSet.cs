/*
 * At Awake, this swaps sprites and fonts on the game scene's objects according to the saved level
 * recPLV. Each level keeps all the changes of the levels below it. Level 1 changes the top GUI
 * font and level 2 the start and bonus texts. Level 3 changes the enemies and Oppai, and level 4
 * the bar labels, also hiding the three barC objects. Level 5 changes attack and bullet, level 6
 * the background, and level 7 Chara and the power-up image. RsltMng raises the level, up to 7.
 */
using UnityEngine;

public class GmSet : MonoBehaviour {
public Sprite AttackSp;
public Sprite CharaSp;
public Sprite PwrUpSp;
public Sprite GmBkSp;
public Sprite OpTxtSp;
public Sprite StTxtSp1;
public Sprite StTxtSp2;
public Sprite KiryokuSp;
public Sprite MuchuSp;
public Sprite WkwkSp;
public Sprite Enemy1Sp;
public Sprite Enemy2Sp;
public Sprite OppaiSp;
public Sprite BulletSp;
public Font TopTexts;
public GameObject Back;
public GameObject Score;
public GameObject OppaiText;
public GameObject StartText1;
public GameObject StartText2;
public GameObject Enemy1;
public GameObject Enemy2;
public GameObject Oppai;
public GameObject kiryoku;
public GameObject muchu;
public GameObject wkwk;
public GameObject barC1;
public GameObject barC2;
public GameObject barC3;
public GameObject Attack;
public GameObject Bullet;
public GameObject GmBk;
public GameObject Chara;
public GameObject PwrUp;
	void Awake () {
		// A missing key reads as 0, so a first run keeps every default sprite.
		int PLV = PlayerPrefs.GetInt("recPLV");
		if(PLV>=1){
			Back.guiText.font = TopTexts;
			Score.guiText.font = TopTexts;
		}
		if(PLV>=2){
			OppaiText.GetComponent<SpriteRenderer>().sprite = OpTxtSp;
			StartText1.GetComponent<SpriteRenderer>().sprite = StTxtSp1;
			StartText2.GetComponent<SpriteRenderer>().sprite = StTxtSp2;
		}
		if(PLV>=3){
			Enemy1.GetComponent<SpriteRenderer>().sprite = Enemy1Sp;
			Enemy2.GetComponent<SpriteRenderer>().sprite = Enemy2Sp;
			Oppai.GetComponent<SpriteRenderer>().sprite = OppaiSp;
		}
		if(PLV>=4){
			kiryoku.GetComponent<SpriteRenderer>().sprite = KiryokuSp;
			muchu.GetComponent<SpriteRenderer>().sprite = MuchuSp;
			wkwk.GetComponent<SpriteRenderer>().sprite = WkwkSp;
			barC1.renderer.enabled=false;
			barC2.renderer.enabled=false;
			barC3.renderer.enabled=false;
		}
		if(PLV>=5){
			Attack.GetComponent<SpriteRenderer>().sprite = AttackSp;
			Bullet.GetComponent<SpriteRenderer>().sprite = BulletSp;
		}
		if(PLV>=6){
			GmBk.GetComponent<SpriteRenderer>().sprite = GmBkSp;
		}
		if(PLV>=7){
			Chara.GetComponent<SpriteRenderer>().sprite = CharaSp;
			PwrUp.GetComponent<SpriteRenderer>().sprite = PwrUpSp;
		}
	}
}
