// Stand-in for the ad networks' manager, not an ad service: it shows no ad and writes one console
// line a call, so that the scripts that call it run.
public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void HideBanner() { Say("HideBanner"); }
	public void Nativealargedestroy() { Say("Nativealargedestroy"); }
	public void ShowInterstitial() { Say("ShowInterstitial"); }
	public void ShowAppLovin() { Say("ShowAppLovin"); }

	static void Say(string call) { System.Console.WriteLine("ads: " + call + " (no ad shown)"); }
}
