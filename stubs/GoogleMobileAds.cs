// Stand-in for the Google Mobile Ads plugin: the two types the ad client interfaces name, empty.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
