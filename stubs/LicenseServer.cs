// Stand-in for the vendor licence server: it always refuses. No key, setting or date changes that.
namespace NinjaTrader.NinjaScript
{
	internal static class LicenseServer
	{
		internal static bool Check(string vendor, string product)
		{
			return false;
		}
	}
}
