// Stand-in for the host platform: the account and order types that the strategy uses.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.Cbi
{
	#region Order
	/// <summary>
	/// An order sent by the strategy; once filled it records its fill.
	/// </summary>
	public class Order
	{
		public string Name { get; internal set; }
		public int Quantity { get; internal set; }
		public double AverageFillPrice { get; internal set; }
		public DateTime Time { get; internal set; }
	}
	#endregion

	#region Position
	public class Position
	{
		public MarketPosition MarketPosition { get; internal set; }
	}

	public enum MarketPosition
	{
		Flat,
		Long,
		Short
	}
	#endregion

	public enum TimeInForce
	{
		Gtc
	}
}
