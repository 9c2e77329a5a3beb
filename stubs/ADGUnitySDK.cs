// Stand-in for the ADG banner SDK: no ad network here; it prints the banner that it would show or remove.
using System;

public class ADGUnitySDK {
	public static string IOSLocationID, AndroidLocationID, AdType, Horizontal, Vertical;
	public static bool IsIOSEasyPosition;
	public static int Width, Height;
	public static void initADG() => Console.WriteLine($"ad: banner {AdType} at {Horizontal} {Vertical}");
	public static void finishADG() => Console.WriteLine("ad: banner removed");
}
