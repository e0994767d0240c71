// Stand-in for the host platform: one bar as the platform hands it over.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.Data
{
	public class Bar
	{
		public Bar(DateTime time, double open, double high, double low, double close)
		{
			Time = time;
			Open = open;
			High = high;
			Low = low;
			Close = close;
		}

		public DateTime Time { get; }
		public double Open { get; }
		public double High { get; }
		public double Low { get; }
		public double Close { get; }
	}
}
