// Stand-in for the host platform: the strategy base class. It runs a strategy on closed bars,
// fills its market entries at the next bar's open and closes positions at their profit target
// or stop loss. It has no sessions; the session and fill settings are only stored.
#region Using declarations
using System;
using System.Collections.Generic;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.Strategies
{
	public abstract class Strategy
	{
		private string licenseVendor;
		private string licenseProduct;
		private string licenseUrl;
		private string licenseEmail;

		private readonly Dictionary<string, double> profitTargetTicks = new Dictionary<string, double>();
		private double stopLossTicks = double.NaN;
		private Order pendingEntry;
		private MarketPosition pendingSide;
		private Order openEntry;
		private double targetPrice;
		private double stopPrice;

		#region Settings
		public string Name { get; set; }
		public State State { get; private set; }
		public Calculate Calculate { get; set; }
		public int EntriesPerDirection { get; set; }
		public EntryHandling EntryHandling { get; set; }
		public bool IsExitOnSessionCloseStrategy { get; set; }
		public int ExitOnSessionCloseSeconds { get; set; }
		public MaximumBarsLookBack MaximumBarsLookBack { get; set; }
		public OrderFillResolution OrderFillResolution { get; set; }
		public TimeInForce TimeInForce { get; set; }
		public int BarsRequiredToTrade { get; set; }
		// The instrument's tick size, set by whoever runs the strategy.
		public double TickSize { get; set; }
		#endregion

		#region Bars and position
		public Series<DateTime> Time { get; } = new Series<DateTime>();
		public Series<double> Open { get; } = new Series<double>();
		public Series<double> High { get; } = new Series<double>();
		public Series<double> Low { get; } = new Series<double>();
		public Series<double> Close { get; } = new Series<double>();
		public Position Position { get; } = new Position();
		// The index of the bar being processed, counted from 0.
		public int CurrentBar => Time.Count - 1;
		// Bars arrive closed, so each call of OnBarUpdate is on a bar's first tick.
		public bool IsFirstTickOfBar => true;
		// Every fill, entries and exits, in order.
		public List<Order> Executions { get; } = new List<Order>();
		#endregion

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		#region Licence
		// Registers the vendor licence that is checked when the strategy is started.
		protected void VendorLicense(string vendor, string product, string url, string email, object custom)
		{
			licenseVendor = vendor;
			licenseProduct = product;
			licenseUrl = url;
			licenseEmail = email;
		}
		#endregion

		#region Run
		/// <summary>
		/// What the platform does when the strategy is enabled: set defaults, configure, check the
		/// licence, then hand over the bars one by one.
		/// </summary>
		public void Run(IEnumerable<Bar> bars)
		{
			SetState(State.SetDefaults);
			SetState(State.Configure);
			if (licenseVendor != null && !LicenseServer.Check(licenseVendor, licenseProduct))
			{
				Console.WriteLine($"{Name}: licence refused for vendor {licenseVendor}, product {licenseProduct}; ask {licenseUrl} or {licenseEmail}");
				return;
			}
			foreach (Bar bar in bars)
				Update(bar);
		}

		internal void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		/// <summary>
		/// One closed bar: fill a waiting entry at its open, close the position at its stop or
		/// target, then let the strategy see the bar.
		/// </summary>
		internal void Update(Bar bar)
		{
			Time.Add(bar.Time);
			Open.Add(bar.Open);
			High.Add(bar.High);
			Low.Add(bar.Low);
			Close.Add(bar.Close);

			if (pendingEntry != null)
			{
				openEntry = pendingEntry;
				pendingEntry = null;
				Fill(openEntry, bar.Open, bar.Time);
				Position.MarketPosition = pendingSide;
				double direction = pendingSide == MarketPosition.Long ? 1 : -1;
				double targetTicks = profitTargetTicks.TryGetValue(openEntry.Name, out double ticks) ? ticks : double.NaN;
				targetPrice = bar.Open + direction * targetTicks * TickSize;
				stopPrice = bar.Open - direction * stopLossTicks * TickSize;
			}

			// A missing target or stop is NaN, which no bar reaches.
			bool isLong = Position.MarketPosition == MarketPosition.Long;
			if (Position.MarketPosition != MarketPosition.Flat)
			{
				if (isLong ? bar.Low <= stopPrice : bar.High >= stopPrice)
					Exit("Stop loss", stopPrice, bar.Time);
				else if (isLong ? bar.High >= targetPrice : bar.Low <= targetPrice)
					Exit("Profit target", targetPrice, bar.Time);
			}

			OnBarUpdate();
		}
		#endregion

		#region Orders
		// Only CalculationMode.Ticks is used: value is a number of ticks.
		protected void SetProfitTarget(string fromEntrySignal, CalculationMode mode, double value)
		{
			profitTargetTicks[fromEntrySignal] = value;
		}

		protected void SetStopLoss(CalculationMode mode, double value)
		{
			stopLossTicks = value;
		}

		protected Order EnterLong(int quantity, string signalName)
		{
			return Enter(MarketPosition.Long, quantity, signalName);
		}

		protected Order EnterShort(int quantity, string signalName)
		{
			return Enter(MarketPosition.Short, quantity, signalName);
		}

		// A market entry, filled at the next bar's open; ignored until BarsRequiredToTrade bars are done.
		private Order Enter(MarketPosition side, int quantity, string signalName)
		{
			if (CurrentBar < BarsRequiredToTrade)
				return null;
			pendingEntry = new Order { Name = signalName, Quantity = quantity };
			pendingSide = side;
			return pendingEntry;
		}

		private void Exit(string name, double price, DateTime time)
		{
			Fill(new Order { Name = name, Quantity = openEntry.Quantity }, price, time);
			Position.MarketPosition = MarketPosition.Flat;
		}

		private void Fill(Order order, double price, DateTime time)
		{
			order.AverageFillPrice = price;
			order.Time = time;
			Executions.Add(order);
		}
		#endregion
	}
}
