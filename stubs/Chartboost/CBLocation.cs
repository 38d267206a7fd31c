// Stand-in for the Chartboost SDK's CBLocation, the named place in the game where an ad is asked for. No ad is ever shown.
public class CBLocation
{
	public static readonly CBLocation Default = new CBLocation();
}
