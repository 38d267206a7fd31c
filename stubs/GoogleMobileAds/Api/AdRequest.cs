// Stand-in for the Google Mobile Ads (AdMob) SDK's AdRequest and its Builder: a request with no targeting.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		private AdRequest() { }

		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}
}
