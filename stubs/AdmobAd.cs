// Stand-in for the AdMob plug-in (AdmobAd, namespace AdmobAdLib): it loads and shows no ad, only remembers what was asked.
namespace AdmobAdLib
{
    // the namespace exists only if it holds a type
    class Marker { }
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public bool interstitial_loaded, interstitial_shown;
    public static AdmobAd Instance() { return instance; }
    public void LoadInterstitialAd(bool isHidden) { interstitial_loaded = true; }
    public void ShowInterstitialAd() { interstitial_shown = true; }
}
