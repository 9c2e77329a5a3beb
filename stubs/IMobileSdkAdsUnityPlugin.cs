// Stand-in for the i-mobile ad SDK: no ad network here; it prints the full-screen ad that it would show.
using System;
using System.Collections.Generic;

public class IMobileSdkAdsUnityPlugin {
	static HashSet<string> reg = new HashSet<string>(), ready = new HashSet<string>();
	public static void registerFullScreen(string pub, string media, string spot) => reg.Add(spot);
	public static void start(string spot) { if (reg.Contains(spot)) ready.Add(spot); }
	public static void show(string spot) { if (ready.Contains(spot)) Console.WriteLine("ad: full-screen " + spot); }
}
