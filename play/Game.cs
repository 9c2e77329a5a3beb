// The start: builds what the game's scenes and prefabs hold (blank placeholder art), then plays it by typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Game {
	/// <summary>
	/// P maps each root object's name to the object, plus the aliases HowtoPrefab and LvUpPrefab. d
	/// maps names to the objects under the root being built now, and it is replaced whenever a new
	/// root starts.
	/// </summary>
	static Dictionary<string, GameObject> P, d;
	/// <summary>
	/// Holds each behaviour added through Add, paired with the name table of the root it was built
	/// in, for the field wiring at the end of Build.
	/// </summary>
	static List<(MonoBehaviour, Dictionary<string, GameObject>)> todo;
	static GameObject Go(string n, GameObject p = null, float x = 0, float y = 0) {
		var g = new GameObject(n);
		g.transform.position = new Vector3(x, y, 0);
		if (p != null) g.transform.parent = p.transform;
		else (P[n], d) = (g, new Dictionary<string, GameObject>());
		return d[n] = g;
	}
	static GameObject Sp(string n, GameObject p = null, bool on = true, float x = 0, float y = 0) {
		var g = Go(n, p, x, y);
		var r = g.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite { name = n };
		r.enabled = on;
		return g;
	}
	static GameObject Box(string n, float w, float h, GameObject p = null, float x = 0, float y = 0) {
		var g = Sp(n, p, true, x, y);
		g.AddComponent<Collider2D>().size = new Vector2(w, h);
		return g;
	}
	static GUIText Tx(string n, GameObject p) => Go(n, p).AddComponent<GUIText>();
	static T Add<T>(GameObject g) where T : MonoBehaviour, new() {
		var b = g.AddComponent<T>();
		todo.Add((b, d));
		return b;
	}
	/// <summary>
	/// Makes seven hidden sprites, Ball1 to Ball7, half a unit apart from x 0 to x 3.
	/// </summary>
	static GameObject[] Balls(GameObject p) {
		var a = new GameObject[7];
		for (int i = 0; i < 7; i++) a[i] = Sp("Ball" + (i + 1), p, false, i * 0.5f);
		return a;
	}
	public static void Build() {
		Host.Clear();
		P = new Dictionary<string, GameObject>();
		todo = new List<(MonoBehaviour, Dictionary<string, GameObject>)>();
		var cam = Go("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraSetting>();
		cam.AddComponent<AdCtr>();
		cam.AddComponent<EndCtr>();

		var st = Go("StartScene");
		var sm = Add<StartMng>(st);
		sm.HIGHSCORE = Tx("BestScore", st);
		foreach (var n in "Howto More Share Start".Split()) Add<StartMenu>(Sp(n, st));
		sm.Ball = Balls(st);
		Add<StartMenu>(Sp("Close", Sp("Howto panel")));
		P["HowtoPrefab"] = P["Howto panel"];

		Add<BulletCtr>(Box("Bullet", 0.3f, 0.2f));
		Add<EnemyCtr>(Box("Enemy1", 0.8f, 0.4f));
		Add<EnemyCtr>(Box("Enemy2", 0.8f, 0.4f));
		Add<OppaiCtr>(Box("Oppai", 0.4f, 0.4f));
		Add<BallCtr>(Box("Ball", 0.4f, 0.4f));

		var gs = Go("GameScene");
		var gm = Add<GmMng>(gs);
		var set = Add<GmSet>(gs);
		var ch = Box("Chara", 0.8f, 1.2f, gs, -2.6f, -0.84f);
		ch.AddComponent<Rigidbody2D>().isKinematic = true;
		Add<CharaCtr>(ch).BulletPrefab = P["Bullet"];
		Add<BtnCtr>(Sp("Attack", gs));
		gm.BackLink = Tx("Back", gs);
		Add<GmMenu>(d["Back"]);
		gm.DispScore = Tx("Score", gs);
		foreach (var n in "BigText1 BigText2 BigOppai PwrUp".Split()) Sp(n, gs, false);
		foreach (var n in "GmBk BarK BarM BarW kiryoku muchu wkwk barC1 barC2 barC3".Split()) Sp(n, gs);
		d["BarM"].transform.localScale = d["BarW"].transform.localScale = new Vector3(0, 1, 1);
		foreach (var n in "Bgm PUSound AtkV AtkPuV OvrV OpMd BallGet HitEn HitV OpGet".Split()) Go(n, gs).AddComponent<AudioSource>();
		gm.Enemy = new[] { P["Enemy1"], P["Enemy2"] };
		set.OppaiText = d["BigOppai"];
		set.StartText1 = d["BigText1"];
		set.StartText2 = d["BigText2"];
		set.TopTexts = new Font { name = "TopTexts" };
		// Gives every public Sprite field of GmSet a sprite named after that field, so a swapped
		// sprite can be told apart by its name.
		foreach (var f in typeof(GmSet).GetFields())
			if (f.FieldType == typeof(Sprite)) f.SetValue(set, new Sprite { name = f.Name });

		var rs = Go("ResultScene");
		var rm = Add<RsltMng>(rs);
		rm.PLAYSCORE = Tx("Score", rs);
		Sp("Record", rs, false);
		rm.Ball = Balls(rs);
		foreach (var n in "Back More Retry Share".Split()) Add<ResultMenu>(Sp(n, rs));
		Add<ResultMenu>(Sp("Close", Sp("LvUp panel")));
		P["LvUpPrefab"] = P["LvUp panel"];

		// Fills each public GameObject field that is still null with the object of the same name,
		// looked up first in the behaviour's own root and then among the roots in P. A name found
		// in neither leaves the field null.
		foreach (var (b, n) in todo)
			foreach (var f in b.GetType().GetFields())
				if (f.FieldType == typeof(GameObject) && f.GetValue(b) == null) f.SetValue(b, n.GetValueOrDefault(f.Name) ?? P.GetValueOrDefault(f.Name));
		// Only the camera and the title become live. The other roots stay as templates that
		// GameObject.Find cannot see until they are cloned.
		GameObject.Instantiate(cam);
		GameObject.Instantiate(st);
	}
	static void Main() {
		Build();
		Host.Step();
		Console.WriteLine(Host.Show());
		for (string l; (l = Console.ReadLine()) != null && l != "quit";) {
			if (l.StartsWith("wait ")) Host.Wait(float.Parse(l.Substring(5), CultureInfo.InvariantCulture));
			else if (Host.Tap(l)) Host.Wait(2 * Time.deltaTime);
			else Console.WriteLine("nothing called " + l + " is here");
			Console.WriteLine(Host.Show());
		}
		Host.Quit();
	}
}
