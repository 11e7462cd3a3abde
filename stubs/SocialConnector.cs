// Stand-in for the share plugin: it prints the text, URL and image it was asked to share and does nothing else.
public static class SocialConnector
{
	public static void Share(string text, string url, string imagePath)
	{
		System.Console.WriteLine("share: " + text + " | " + url + " | " + imagePath);
	}
}
