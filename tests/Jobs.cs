using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs {
	StringWriter o = new StringWriter();
	public Jobs() {
		// Both data paths point at a new temp folder, so saved records and screenshots never carry
		// over from one test to another.
		Application.persistentDataPath = Application.temporaryCachePath = Directory.CreateTempSubdirectory().FullName;
		(Screen.width, Screen.height) = (1136, 640);
		// This flag is static and outlives a test, so it is cleared here.
		RsltMng.LvUpFlag = false;
		// Fixes the culture so that number text such as the score 1,234 does not depend on the
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut(o);
	}
	/// <summary>
	/// Saves the three records before building so the title can show them, then runs one frame so
	/// each Start runs.
	/// </summary>
	static void Boot(int hs = 0, int balls = 0, int lv = 0) {
		PlayerPrefs.SetInt("recHS", hs);
		PlayerPrefs.SetInt("recBallCnt", balls);
		PlayerPrefs.SetInt("recPLV", lv);
		Game.Build();
		Host.Step();
	}
	static GameObject F(string n) => GameObject.Find(n);
	static bool On(string n) => F(n).renderer.enabled;
	static int Lit() => Enumerable.Range(1, 7).Count(i => On("Ball" + i));
	/// <summary>
	/// Matches live objects by name prefix, so Enemy catches the clones of both enemy kinds, while
	/// the templates, which are not live, never count.
	/// </summary>
	static GameObject[] All(string n) => Host.live.Where(g => g.name.StartsWith(n)).ToArray();
	static GmMng Gm => F("GameScene(Clone)").GetComponent<GmMng>();
	/// <summary>
	/// Waits past the intro: StartGame shows play beginning after two texts of about 1.21 s each,
	/// 2.42 s in all.
	/// </summary>
	static void Play() {
		Host.Tap("Start");
		Host.Wait(2.5f);
	}
	/// <summary>
	/// Ends the game at once by setting damage to 10. GameOver shows the result scene arrives
	/// between 2.7 and 2.9 s later, so waiting 3 s is enough.
	/// </summary>
	static void Over(int score, int balls) {
		(GmMng.GmScr, GmMng.BlCnt, GmMng.DmCnt) = (score, balls, 10);
		Host.Wait(3);
	}
	/// <summary>
	/// By default places the clone on the character's starting spot so the two touch. Parenting it
	/// under the game scene lets Kill remove it along with the scene, and the single frame runs its
	/// Start and collisions.
	/// </summary>
	static GameObject Put(GameObject p, float x = -2.6f, float y = -0.84f) {
		var g = (GameObject)UnityEngine.Object.Instantiate(p);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = F("GameScene(Clone)").transform;
		Host.Step();
		return g;
	}

	[Fact]
	public void Launch() {
		Boot(5, 3);
		Assert.Equal(1.915f, F("Main Camera(Clone)").GetComponent<Camera>().orthographicSize, 3);
		Assert.Equal("HIGHSCORE\n5", F("BestScore").guiText.text);
		// The three saved balls light three of the seven.
		Assert.Equal(3, Lit());
		Assert.Contains("ad: banner SP at CENTER BOTTOM", o.ToString());
	}
	[Theory, InlineData(1080, 1920, 148), InlineData(720, 1280, 0), InlineData(1136, 640, 50)]
	public void ScoreSizeByScreen(int w, int h, int size) {
		(Screen.width, Screen.height) = (w, h);
		Boot();
		Assert.Equal(size, F("BestScore").guiText.fontSize);
		Play();
		Over(1, 0);
		Assert.Equal(size, F("Score").guiText.fontSize);
	}
	[Fact]
	public void HowtoBlocksTitle() {
		Boot();
		Host.Tap("Howto");
		// While the how-to panel is open, the best score is hidden and Start and More do nothing.
		Assert.False(F("BestScore").guiText.enabled);
		Host.Tap("Start");
		Host.Tap("More");
		Assert.Null(F("GameScene(Clone)"));
		Assert.DoesNotContain("browser", o.ToString());
		Host.Tap("Close");
		// Destroy takes effect only at the end of a frame, so one Step must run before the panel
		// is gone.
		Host.Step();
		Assert.Null(F("Howto panel(Clone)"));
		Assert.True(F("BestScore").guiText.enabled);
		Host.Tap("More");
		Assert.Contains("browser", o.ToString());
	}
	[Fact]
	public void More() {
		Boot();
		Host.Tap("More");
		Assert.Contains("browser: http://ad.studio.example/applist/all.php?Name=GottaPower", o.ToString());
	}
	[Fact]
	public void Share() {
		Boot(5);
		Host.Tap("Share");
		// The capture is written at the end of a frame, and the share prints the path only when
		// that file exists.
		Host.Wait(2 * Time.deltaTime);
		var p = Application.persistentDataPath + "/screenshotS.png";
		Assert.Contains("share: MY RECORD is 5 !!", o.ToString());
		Assert.Contains($"[{p}]", o.ToString());
	}
	[Fact]
	public void StartGame() {
		Boot();
		Host.Tap("Start");
		Host.Step();
		Assert.Null(F("BestScore"));
		Assert.True(On("BigText1"));
		Host.Wait(1.21f);
		Assert.False(On("BigText1"));
		Assert.True(On("BigText2"));
		Host.Wait(1.21f);
		Assert.False(On("BigText2"));
		Assert.True(GmMng.PlayFlag);
		Assert.True(F("Bgm").audio.isPlaying);
		GmMng.GmScr = 1234;
		Host.Step();
		Assert.Equal("1,234", F("Score").guiText.text);
	}
	[Fact]
	public void Jump() {
		Boot();
		Play();
		var c = F("Chara");
		Host.Tap("Attack");
		Host.Step();
		Assert.True(c.transform.position.y > -0.84f);
		// Each Attack tap fills BarM by one thirtieth.
		Assert.Equal(1 / 30f, F("BarM").transform.localScale.x, 3);
		Host.Wait(1);
		Assert.Equal((-2.6f, -0.84f), (c.transform.position.x, c.transform.position.y));
		c.transform.position.y = 1.81f;
		Host.Tap("Attack");
		// A tap at height 1.81 must not give the upward speed of 3.
		Assert.NotEqual(3, c.rigidbody2D.velocity.y);
	}
	[Fact]
	public void AutoFire() {
		Boot();
		Play();
		// Shots come on their own: one within 0.25 s, two by 0.75 s, and the first is gone by 1.5
		// s, stopping between x 3 and x 3.2.
		Host.Wait(0.25f);
		var b = Assert.Single(All("Bullet"));
		Assert.True(F("AtkV").audio.isPlaying);
		Host.Wait(0.5f);
		Assert.Equal(2, All("Bullet").Length);
		Host.Wait(0.75f);
		Assert.DoesNotContain(b, Host.live);
		Assert.InRange(b.transform.position.x, 3, 3.2f);
	}
	[Fact]
	public void EnemiesAndScore() {
		Boot();
		Play();
		Host.Wait(2);
		Assert.True(All("Enemy").Length >= 5);
		Assert.Contains(All("Enemy"), e => e.transform.position.x < 4.35f);
		var b = All("Bullet").First(g => g.transform.position.x < 2);
		// An enemy placed on a bullet is destroyed in the same frame and adds one to both the
		// score and WkCnt.
		var en = Put(Gm.Enemy[0], b.transform.position.x, b.transform.position.y);
		Assert.DoesNotContain(en, Host.live);
		Assert.Equal((1, 1), (GmMng.GmScr, GmMng.WkCnt));
		Assert.True(F("HitEn").audio.isPlaying);
		Host.Step();
		Assert.Equal(1 / 30f, F("BarW").transform.localScale.x, 3);
	}
	[Fact]
	public void HitsFillWkwkOnlyOnScreenOutsideBonus() {
		Boot();
		Play();
		var bp = F("Chara").GetComponent<CharaCtr>().BulletPrefab;
		// A hit near x 3 scores nothing. With WkCnt at 30, a hit at x 0 scores but leaves WkCnt at
		// 30.
		Put(bp, 2.9f, 2);
		Put(Gm.Enemy[0], 3.2f, 2);
		Assert.Equal(0, GmMng.GmScr);
		GmMng.WkCnt = 30;
		Host.Wait(0.1f);
		Put(bp, 0, 2);
		Put(Gm.Enemy[1], 0, 2);
		Assert.Equal((1, 30), (GmMng.GmScr, GmMng.WkCnt));
	}
	[Fact]
	public void Damage() {
		Boot();
		Play();
		Put(Gm.Enemy[0]);
		Host.Step();
		Assert.Equal(1, GmMng.DmCnt);
		// One hit takes a tenth off BarK, so ten hits empty it.
		Assert.Equal(0.9f, F("BarK").transform.localScale.x, 3);
		Assert.True(F("HitV").audio.isPlaying);
	}
	[Fact]
	public void HpEmptiesAtTenNetHits() {
		Boot();
		Play();
		// Hit, heal, then nine hits gives net damage 1 − 1 + 9 = 9, and play goes on. The next hit
		// makes 10 and ends play.
		Put(Gm.Enemy[0]);
		Put(Gm.Oppai);
		for (int i = 0; i < 9; i++) Put(Gm.Enemy[1]);
		Host.Wait(0.1f);
		Assert.True(GmMng.PlayFlag);
		Put(Gm.Enemy[0]);
		Host.Wait(0.1f);
		Assert.False(GmMng.PlayFlag);
	}
	[Fact]
	public void Heal() {
		Boot();
		Play();
		// Oppai at zero damage changes nothing and plays no sound. After a hit it heals back to 0.
		Put(Gm.Oppai);
		Assert.Equal(0, GmMng.DmCnt);
		Assert.False(F("OpGet").audio.isPlaying);
		Put(Gm.Enemy[0]);
		Put(Gm.Oppai);
		Assert.Equal(0, GmMng.DmCnt);
		Assert.True(F("OpGet").audio.isPlaying);
	}
	[Fact]
	public void BallsUpToSeven() {
		Boot(0, 6);
		Play();
		Put(Gm.Ball);
		Assert.Equal(7, GmMng.BlCnt);
		Assert.True(F("BallGet").audio.isPlaying);
		Put(Gm.Ball);
		Assert.Equal(7, GmMng.BlCnt);
	}
	[Fact]
	public void PowerUp() {
		Boot();
		Play();
		// Thirty taps fill BarM and start the power-up. During it the character takes no damage
		// and fires at least three shots in half a second. It ends within 4.5 s with BarM empty.
		for (int i = 0; i < 30; i++) Host.Tap("Attack");
		Host.Wait(0.6f);
		Assert.True(On("PwrUp"));
		Assert.True(F("PUSound").audio.isPlaying && F("AtkPuV").audio.isPlaying);
		var c = F("Chara").transform.position;
		Put(Gm.Enemy[0], c.x, c.y);
		Assert.Equal(0, GmMng.DmCnt);
		var old = All("Bullet");
		Host.Wait(0.5f);
		Assert.True(All("Bullet").Except(old).Count() >= 3);
		Host.Wait(4);
		Assert.False(On("PwrUp"));
		Assert.Equal(0, F("BarM").transform.localScale.x);
	}
	[Fact]
	public void Bonus() {
		Boot();
		Play();
		// WkCnt at 30 starts the bonus: BigOppai shows, at least two Oppai appear, and within
		// about 5 s it ends with BarW empty.
		GmMng.WkCnt = 30;
		Host.Wait(0.1f);
		Assert.True(On("BigOppai"));
		Host.Wait(1.1f);
		Assert.True(All("Oppai").Length >= 2);
		Host.Wait(4);
		Assert.False(On("BigOppai"));
		Assert.Equal(0, F("BarW").transform.localScale.x);
	}
	[Fact]
	public void GameOver() {
		Boot();
		Play();
		GmMng.DmCnt = 10;
		Host.Wait(0.1f);
		Assert.False(GmMng.PlayFlag);
		Assert.Equal(-90, F("Chara").transform.rotation.eulerAngles.z);
		Assert.True(F("OvrV").audio.isPlaying);
		// No new enemies come after the end. The game scene stays 2.7 s and is gone by 2.9 s.
		var e = All("Enemy");
		Host.Wait(2.6f);
		Assert.Empty(All("Enemy").Except(e));
		Assert.NotNull(F("GameScene(Clone)"));
		Host.Wait(0.2f);
		Assert.Null(F("GameScene(Clone)"));
		Assert.NotNull(F("ResultScene(Clone)"));
	}
	[Fact]
	public void BackToTitle() {
		Boot(3);
		Play();
		Host.Wait(8 * Time.deltaTime);
		Host.Tap("Back");
		// The five-second limit makes a Wait that never returns fail the test instead of hanging
		// it.
		Assert.True(Task.Run(() => Host.Wait(1)).Wait(5000));
		Assert.Null(F("GameScene(Clone)"));
		Assert.Equal("HIGHSCORE\n3", F("BestScore").guiText.text);
	}
	[Fact]
	public void DressUpByLevel() {
		// At each level from 0 to 7, each listed object shows its level sprite from the level
		// given. Below that level it keeps the sprite named after itself that Game.Build gave it.
		for (int lv = 0; lv < 8; lv++) {
			Boot(0, 0, lv);
			Host.Tap("Start");
			var b = F("Chara").GetComponent<CharaCtr>().BulletPrefab;
			foreach (var (g, l, s) in new[] { (F("BigText1"), 2, "StTxtSp1"), (Gm.Enemy[1], 3, "Enemy2Sp"), (Gm.Oppai, 3, "OppaiSp"), (F("wkwk"), 4, "WkwkSp"), (F("Attack"), 5, "AttackSp"), (b, 5, "BulletSp"), (F("GmBk"), 6, "GmBkSp"), (F("Chara"), 7, "CharaSp"), (F("PwrUp"), 7, "PwrUpSp") })
				Assert.Equal(lv >= l ? s : g.name, g.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(lv >= 1, F("Back").guiText.font != null);
			Assert.Equal(lv < 4, On("barC3"));
		}
	}
	[Fact]
	public void Result() {
		Boot(10, 2);
		Play();
		// Beating the saved 10 with 50 and three balls saves both values and shows the Record sign
		// for under a second.
		Over(50, 3);
		Assert.Contains("ad: full-screen YOUR_SPOT_ID_RESULT", o.ToString());
		Assert.Equal("PLAYSCORE\n50", F("Score").guiText.text);
		Assert.Equal((50, 3), (PlayerPrefs.GetInt("recHS"), PlayerPrefs.GetInt("recBallCnt")));
		Assert.Equal(3, Lit());
		Assert.True(On("Record"));
		Host.Wait(1);
		Assert.False(On("Record"));
	}
	[Fact]
	public void RecordOnlyAboveSaved() {
		Boot(50);
		Play();
		Over(50, 0);
		Assert.False(On("Record"));
	}
	[Fact]
	public void LevelUpBlocksResult() {
		Boot(0, 0, 2);
		Play();
		// At level 2, seven balls raise the level to 3 and reset the saved balls to 0. The panel
		// hides the score and keeps Retry from leaving until it is closed.
		Over(1, 7);
		Assert.False(F("Score").guiText.enabled);
		Assert.Equal((3, 0), (PlayerPrefs.GetInt("recPLV"), PlayerPrefs.GetInt("recBallCnt")));
		Host.Tap("Retry");
		Assert.NotNull(F("ResultScene(Clone)"));
		Host.Tap("Close");
		Host.Step();
		Assert.Null(F("LvUp panel(Clone)"));
		Assert.True(F("Score").guiText.enabled);
	}
	[Fact]
	public void LevelUpKeepsBallsFromSixAndStopsAtSeven() {
		Boot(0, 0, 6);
		Play();
		Over(1, 7);
		// From level 6, the level becomes 7 and the seven balls are kept. At level 7 no panel
		// appears and the level stays at 7.
		Assert.Equal((7, 7), (PlayerPrefs.GetInt("recPLV"), PlayerPrefs.GetInt("recBallCnt")));
		Host.Tap("Close");
		Host.Tap("Retry");
		Host.Wait(2.5f);
		Over(1, 7);
		Assert.Null(F("LvUp panel(Clone)"));
		Assert.Equal(7, PlayerPrefs.GetInt("recPLV"));
	}
	[Fact]
	public void ResultButtons() {
		Boot();
		Play();
		Over(7, 0);
		Host.Tap("More");
		Assert.Contains("ad: full-screen YOUR_SPOT_ID_MORE", o.ToString());
		Host.Tap("Share");
		Host.Wait(2 * Time.deltaTime);
		var p = Application.persistentDataPath + "/screenshotR.png";
		Assert.Contains("share: I GOT 7 POWER!!", o.ToString());
		Assert.Contains($"[{p}]", o.ToString());
		Host.Tap("Retry");
		Host.Wait(2.5f);
		Assert.True(GmMng.PlayFlag);
		Over(1, 0);
		Host.Tap("Back");
		Host.Step();
		Assert.Null(F("ResultScene(Clone)"));
		Assert.NotNull(F("BestScore"));
	}
	[Fact]
	public void Quit() {
		Boot();
		var t = Application.temporaryCachePath;
		// Screenshots in the cache folder are deleted on quit.
		File.WriteAllText(t + "/screenshotS.png", "");
		File.WriteAllText(t + "/screenshotR.png", "");
		Host.Quit();
		Assert.False(File.Exists(t + "/screenshotS.png") || File.Exists(t + "/screenshotR.png"));
		Assert.Contains("ad: banner removed", o.ToString());
	}
}
