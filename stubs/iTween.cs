// Stand-in for the iTween plug-in: moves an object evenly to a point over game time.
using System;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 a, b;
	float d, t;
	public static void MoveTo(GameObject g, Vector3 p, float s) {
		var i = g.AddComponent<iTween>();
		i.a = g.transform.position;
		i.b = p;
		i.d = s;
	}
	void Update() {
		t = Math.Min(t + Time.deltaTime, d);
		// Moves linearly here; iTween eases by default.
		transform.position = new Vector3(a.x + (b.x - a.x) * t / d, a.y + (b.y - a.y) * t / d, a.z + (b.z - a.z) * t / d);
	}
}
