// Stand-in for the banner ad SDK: it prints the banner it was asked to set up and does nothing else.
public static class ADGUnitySDK
{
	public static string IOSLocationID;
	public static string AndroidLocationID;
	public static string AdType;
	public static int X;
	public static int Y;
	public static string Horizontal;
	public static string Vertical;
	public static int[] Margin;
	public static string MessageObjName;

	public static void initADG()
	{
		System.Console.WriteLine("ad: banner " + AdType + " " + AndroidLocationID + " at " + Horizontal + " " + Vertical);
	}
}
