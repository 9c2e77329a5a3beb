// Stand-in for the engine's player loop: the live scene, frames of game time, taps, quit and a text screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine {
	public static class Host {
		internal class Co { public MonoBehaviour o; public string n; public IEnumerator e; public double t; }
		public static List<GameObject> live = new List<GameObject>();
		internal static List<Co> cos = new List<Co>();
		static HashSet<(Collider2D, Collider2D)> hits = new HashSet<(Collider2D, Collider2D)>();
		internal static List<Action> end = new List<Action>();
		static double now;
		public static void Clear() { live.Clear(); cos.Clear(); hits.Clear(); end.Clear(); }
		static IEnumerable<T> All<T>() => live.SelectMany(g => g.cs).OfType<T>().ToArray();
		internal static GameObject Spawn(GameObject g) {
			var m = new Dictionary<object, object>();
			var n = Copy(g, m);
			n.name += "(Clone)";
			foreach (var b in m.Values.OfType<MonoBehaviour>())
				foreach (var f in b.GetType().GetFields()) {
					var v = f.GetValue(b);
					if (!f.IsStatic) f.SetValue(b, v is GameObject[] a ? a.Select(x => (GameObject)Map(m, x)).ToArray() : Map(m, v));
				}
			foreach (var o in m.Values.OfType<GameObject>()) { o.live = true; live.Add(o); }
			foreach (var b in m.Values.OfType<MonoBehaviour>()) b.Call("Awake");
			return n;
		}
		static object Map(Dictionary<object, object> m, object v) => v != null && m.TryGetValue(v, out var n) ? n : v;
		static GameObject Copy(GameObject g, Dictionary<object, object> m) {
			var n = (GameObject)g.Clone();
			m[g] = n;
			n.cs = g.cs.Select(c => { var k = (Component)c.Clone(); k.gameObject = n; m[c] = k; return k; }).ToList();
			n.transform = (Transform)m[g.transform];
			n.transform.kids = new List<Transform>();
			foreach (var t in g.transform.kids) Copy(t.gameObject, m).transform.parent = n.transform;
			return n;
		}
		internal static void Kill(GameObject g) {
			g.live = false;
			live.Remove(g);
			foreach (var t in g.transform.kids.ToArray()) Kill(t.gameObject);
			g.transform.parent = null;
		}
		internal static void Run(MonoBehaviour o, string n, IEnumerator e) {
			var c = new Co { o = o, n = n, e = e };
			cos.Add(c);
			Next(c);
		}
		static void Next(Co c) {
			if (c.o.gameObject.live && c.e.MoveNext()) c.t = now + ((c.e.Current as WaitForSeconds)?.s ?? Time.deltaTime);
			else cos.Remove(c);
		}
		public static void Step() {
			float dt = Time.deltaTime;
			now += dt;
			var bs = All<MonoBehaviour>();
			foreach (var b in bs)
				if (!b.started && b.gameObject.live) {
					b.started = true;
					if (b.Call("Start") is IEnumerator e) Run(b, "Start", e);
				}
			foreach (var b in bs) if (b.gameObject.live && b.enabled) b.Call("Update");
			foreach (var c in cos.ToArray()) if (cos.Contains(c) && c.t <= now) Next(c);
			foreach (var r in All<Rigidbody2D>().Where(r => !r.isKinematic)) {
				r.velocity.y -= 9.81f * dt;
				r.transform.position.x += r.velocity.x * dt;
				r.transform.position.y += r.velocity.y * dt;
			}
			var cl = All<Collider2D>().Where(c => c.enabled).ToArray();
			var over = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cl.Length; i++)
				for (int j = i + 1; j < cl.Length; j++) {
					Vector3 a = cl[i].transform.position, b = cl[j].transform.position;
					// Any two enabled colliders whose boxes overlap each get OnTriggerEnter2D,
					// once per new overlap. Unity sends trigger messages only when a trigger
					// collider is involved and one of the objects has a Rigidbody2D.
					if (Math.Abs(a.x - b.x) * 2 < cl[i].size.x + cl[j].size.x && Math.Abs(a.y - b.y) * 2 < cl[i].size.y + cl[j].size.y) over.Add((cl[i], cl[j]));
				}
			foreach (var (a, b) in over) if (!hits.Contains((a, b))) { Send(a, b); Send(b, a); }
			hits = over;
			foreach (var a in end) a();
			end.Clear();
		}
		static void Send(Collider2D a, Collider2D b) {
			foreach (var m in a.gameObject.cs.OfType<MonoBehaviour>().ToArray()) if (a.gameObject.live) m.Call("OnTriggerEnter2D", b);
		}
		public static void Wait(float s) {
			for (int i = (int)Math.Round(s / Time.deltaTime); i > 0; i--) Step();
		}
		/// <summary>
		/// Sends OnMouseDown and then OnMouseUp to the object found by name, with no collider or
		/// pointer check, whereas Unity needs a collider under the pointer.
		/// </summary>
		public static bool Tap(string n) {
			var g = GameObject.Find(n);
			if (g == null) return false;
			var t = now; // a tap falls in the coming frame
			now += Time.deltaTime;
			foreach (var s in new[] { "OnMouseDown", "OnMouseUp" })
				foreach (var m in g.cs.OfType<MonoBehaviour>().ToArray()) if (m.Call(s) is IEnumerator e) Run(m, s, e);
			now = t;
			return true;
		}
		public static void Quit() {
			foreach (var b in All<MonoBehaviour>()) b.Call("OnApplicationQuit");
		}
		public static string Show() {
			var s = new StringBuilder();
			foreach (var g in live)
				foreach (var c in g.cs) {
					var t = g.transform;
					if (c is GUIText x && x.enabled) s.AppendLine($"{g.name}: {x.text?.Replace("\n", " / ")} {x.font?.name}");
					if (c is SpriteRenderer r && r.enabled) s.AppendLine($"{g.name} [{r.sprite?.name}] ({t.position.x:0.00}, {t.position.y:0.00}) x{t.localScale.x:0.00}{(t.rotation.eulerAngles.z != 0 ? " turned " + t.rotation.eulerAngles.z : "")}");
				}
			return s.ToString();
		}
	}
}
