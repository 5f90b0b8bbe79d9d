// Stand-in for the game's ad layer: ad networks are not rebuilt. It is there without a scene and
// prints which ad would show.
using System;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public void ShowInterstitial() { Console.WriteLine("ad: interstitial"); }
    public void ShowBannerAtTop() { Console.WriteLine("ad: banner at top"); }
    public void HideBanner() { Console.WriteLine("ad: banner hidden"); }
    public void ShowUnityAdd() { Console.WriteLine("ad: video"); }
}
