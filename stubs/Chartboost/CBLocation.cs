// Stand-in for the Chartboost SDK's CBLocation: InterstitialAdsMediator only passes it along, and no ad is ever shown.
public class CBLocation
{
}
