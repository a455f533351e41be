// Stand-in for the AdMob plug-in: keeps the state of the banner and the interstitial, shows nothing.
public class AdmobAd
{
	public enum BannerAdType { Banner, SmartBanner }
	public enum AdLayout { TopCenter, BottomCenter }

	static AdmobAd instance;

	public BannerAdType? banner_type;
	public AdLayout? banner_layout;
	public bool banner_shown, interstitial_loaded;
	public int interstitials_shown;

	public static AdmobAd Instance() => instance ??= new AdmobAd();

	// Host side: a fresh ad state, as on a new start.
	public static void clear() => instance = null;

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { banner_type = type; banner_layout = layout; banner_shown = true; }
	public void LoadInterstitialAd(bool show_when_loaded) => interstitial_loaded = true;
	public void ShowBannerAd() => banner_shown = true;
	public void HideBannerAd() => banner_shown = false;
	public void ShowInterstitialAd() { if (interstitial_loaded) interstitials_shown++; }
}
