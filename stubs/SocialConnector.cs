// Stand-in for the SocialConnector plug-in: no share sheet here; it prints what it would share.
using System;
using System.IO;

public class SocialConnector {
	public static void Share(string text, string url, string image) => Console.WriteLine($"share: {text}{url}[{(File.Exists(image) ? image : "no image")}]");
}
