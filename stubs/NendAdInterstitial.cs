// Stand-in for the interstitial ad SDK: it prints what it was asked to load or show and does nothing else.
public class NendAdInterstitial
{
	public static readonly NendAdInterstitial Instance = new NendAdInterstitial();

	public void Load(string apiKey, string spotId)
	{
		System.Console.WriteLine("ad: interstitial load " + apiKey + " " + spotId);
	}

	public void Show()
	{
		System.Console.WriteLine("ad: interstitial show");
	}
}
