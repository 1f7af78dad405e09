// Stand-in for the plug-in's banner script that receives ADController's SendMessage("ShowBanner"/"HideBanner");
// the host puts it on ADController's object. `visible` is the banner's state; each call is written to the standard output.
using UnityEngine;

public class GoogleMobileAdBanner : MonoBehaviour
{
	public bool visible;

	public void ShowBanner()
	{
		System.Console.WriteLine("GoogleMobileAd: ShowBanner");
		visible = true;
	}

	public void HideBanner()
	{
		System.Console.WriteLine("GoogleMobileAd: HideBanner");
		visible = false;
	}
}
