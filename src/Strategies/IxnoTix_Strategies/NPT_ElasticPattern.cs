/*
 * Trades a two-bar pattern on each closed bar inside a daily time window: a wide directional bar
 * followed by a wide bar whose open and close both sit near one extreme. OnStateChange sets
 * defaults and, in Configure, builds the window that OnBarUpdate checks. OnBarUpdate tests the
 * long and short setups, using the four wick helpers to judge the previous bar. It sets a
 * tick-based target and stop before each entry.
 */
#region Using declarations
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
#endregion

//This namespace holds Strategies in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Strategies.IxnoTix_Strategies
{
    public class NPT_ElasticPattern : Strategy
    {
		/// <summary>
		/// Both ends of the window are inclusive; if the start is later than the end, no bar falls
		/// inside.
		/// </summary>
		private TimeSpan tradingStartTime;
		private TimeSpan tradingEndTime;
		
		private Order buyOrder;
		private Order sellOrder;
		private int numBar;

		public NPT_ElasticPattern() : base()
		{
			VendorLicense("IxnoTix", "GALRAREN", "https://vendor.example ", "contact@vendor.example", null);
		}

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name					= "NPT_ElasticPattern";
				// With OnBarClose, index 0 is the bar that just closed and index 1 the bar before
				// it.
				Calculate				= Calculate.OnBarClose;
				EntriesPerDirection		= 1;
				EntryHandling			= EntryHandling.AllEntries;
				IsExitOnSessionCloseStrategy = true;
				ExitOnSessionCloseSeconds = 30;
				MaximumBarsLookBack		= MaximumBarsLookBack.TwoHundredFiftySix;
				OrderFillResolution		= OrderFillResolution.High;
				TimeInForce			    = TimeInForce.Gtc;
				// Waits for 20 bars before placing orders.
				BarsRequiredToTrade		= 20;
				
				// Configurações de Trading
	            StartTradingTime = DateTime.Parse("10:30", CultureInfo.InvariantCulture);
	            EndTradingTime = DateTime.Parse("15:00", CultureInfo.InvariantCulture);
	            TakeProfitTicks = 40;
	            StopLossTicks = 40;
				// Configurações das Barras
	            BarSizeTicks = 40;
	            OpeningWickThreshold = 70;
        		ClosingWickThreshold = 18;
				// Configurações dos Martelos
	            HammerSizeTicks = 32;
	            OpenCloseHammerDistance = 22;
				// Configurações de Lote
           		LoteSize = 1;
			}
			else if (State == State.Configure)
			{
	           // Only hour and minute are kept, so the date and seconds of the time properties
	           // have no effect.
	           tradingStartTime = new TimeSpan(StartTradingTime.Hour, StartTradingTime.Minute, 0);
	           tradingEndTime = new TimeSpan(EndTradingTime.Hour, EndTradingTime.Minute, 0);
			}
		}

		protected override void OnBarUpdate()
		{
			// The first bar has no bar before it for the [1] lookups.
			if (CurrentBar < 1)
				return;

			if (Time[0].TimeOfDay >= tradingStartTime && Time[0].TimeOfDay <= tradingEndTime)
			{
				// Long setup: the previous bar closed up with a range above BarSizeTicks ticks,
				// and the current bar is wider than HammerSizeTicks ticks with open and close in
				// its top OpenCloseHammerDistance percent. For High 110, Low 100 and 22, both must
				// exceed 110 - 10 * 22 / 100 = 107.8.
				if (Position.MarketPosition == MarketPosition.Flat && 
	                Close[1] > Open[1] && 
	                IsFirstTickOfBar && 
	                (((High[1]) - Low[1]) > (BarSizeTicks * TickSize)) && 
	                ((High[0]) - Low[0]) > (HammerSizeTicks * TickSize) && 
	                (Close[0]) > ((High[0]) - ((High[0]) - Low[0]) * OpenCloseHammerDistance / 100) && 
	                (Open[0]) > ((High[0]) - ((High[0]) - Low[0]) * OpenCloseHammerDistance / 100) &&
	                CalculateOpeningWickForBuy() == 1 && CalculateClosingWickForBuy() == 1)
				{
					// The target and stop are set before the entry so they apply to it; the stop
					// has no signal name, so it covers every entry.
					SetProfitTarget("LongEntry", CalculationMode.Ticks, TakeProfitTicks);
					SetStopLoss(CalculationMode.Ticks, StopLossTicks);
					buyOrder = EnterLong(LoteSize, "LongEntry");
				}
			
				// Mirrors the long setup with a down bar and the bottom of the current range; a
				// previous bar with Close equal to Open meets neither, so both cannot fire
				// together.
				if (Position.MarketPosition == MarketPosition.Flat && 
	                Close[1] < Open[1] && 
	                IsFirstTickOfBar && 
	                (((High[1]) - Low[1]) > (BarSizeTicks * TickSize)) && 
	                ((High[0]) - Low[0]) > (HammerSizeTicks * TickSize) && 
	                (Close[0]) < ((Low[0]) + ((High[0]) - (Low[0])) * OpenCloseHammerDistance / 100) && 
	                (Open[0]) < ((Low[0]) + ((High[0]) - (Low[0])) * OpenCloseHammerDistance / 100) &&
	                CalculateOpeningWickForSell() == 1 && CalculateClosingWickForSell() == 1)
				{
					SetProfitTarget("ShortEntry", CalculationMode.Ticks, TakeProfitTicks);
					SetStopLoss(CalculationMode.Ticks, StopLossTicks);
					sellOrder = EnterShort(LoteSize, "ShortEntry");
				}
			}
		}

	    /// <summary>
	    /// Returns 1 when the previous bar opened in the lowest OpeningWickThreshold percent of its
	    /// range: High 100, Low 90 and 70 need an open below 97. A zero-range bar returns 0.
	    /// </summary>
	    private int CalculateOpeningWickForBuy()
	    {
	        double barRange = High[1] - Low[1];
	        return (Open[1] - Low[1] < barRange * OpeningWickThreshold / 100) ? 1 : 0;
	    }
	
	    /// <summary>
	    /// With High 100, Low 90 and 18, the previous close must exceed 100 - 1.8 = 98.2 to return
	    /// 1.
	    /// </summary>
	    private int CalculateClosingWickForBuy()
	    {
	        double barRange = High[1] - Low[1];
	        return (High[1] - Close[1] < barRange * ClosingWickThreshold / 100) ? 1 : 0;
	    }
	
	    /// <summary>
	    /// The previous bar's open must lie within OpeningWickThreshold percent of the range below
	    /// its high.
	    /// </summary>
	    private int CalculateOpeningWickForSell()
	    {
	        double barRange = High[1] - Low[1];
	        return (High[1] - Open[1] < barRange * OpeningWickThreshold / 100) ? 1 : 0;
	    }
	
	    /// <summary>
	    /// The previous bar's close must lie within ClosingWickThreshold percent of the range above
	    /// its low.
	    /// </summary>
	    private int CalculateClosingWickForSell()
	    {
	        double barRange = High[1] - Low[1];
	        return (Close[1] - Low[1] < barRange * ClosingWickThreshold / 100) ? 1 : 0;
	    }

		#region Properties
		
    	[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
	    [Display(Name = "Start Trading Time", Order = 1, GroupName = "Trading Hours")]
	    public DateTime StartTradingTime { get; set; }
	
	    [NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
	    [Display(Name = "End Trading Time", Order = 2, GroupName = "Trading Hours")]
	    public DateTime EndTradingTime { get; set; }
		
	    [NinjaScriptProperty]
	    [Range(1, int.MaxValue)]
	    [Display(Name = "Lot Size", Order = 1, GroupName = "Parameters")]
	    public int LoteSize { get; set; }
	
	    /// <summary>
	    /// The same tick distance from entry is used for both long and short positions.
	    /// </summary>
	    [NinjaScriptProperty]
	    [Range(1, int.MaxValue)]
	    [Display(Name = "Take Profit Ticks", Order = 2, GroupName = "Parameters")]
	    public int TakeProfitTicks { get; set; }
	
	    [NinjaScriptProperty]
	    [Range(1, int.MaxValue)]
	    [Display(Name = "Stop Loss Ticks", Order = 3, GroupName = "Parameters")]
	    public int StopLossTicks { get; set; }
	
	    
	    /// <summary>
	    /// The previous bar's high-low range must strictly exceed this many ticks.
	    /// </summary>
	    [NinjaScriptProperty]
	    [Range(1, int.MaxValue)]
	    [Display(Name = "Bar Size (Ticks)", Order = 1, GroupName = "Bar Parameters")]
	    public double BarSizeTicks { get; set; }
	    
    	[NinjaScriptProperty]
    	[Range(0.1, 100.0)]
    	[Display(Name = "Opening Wick Threshold %", Order = 2, GroupName = "Bar Parameters")]
    	public double OpeningWickThreshold { get; set; }
    
    	[NinjaScriptProperty]
    	[Range(0.1, 100.0)]
    	[Display(Name = "Closing Wick Threshold %", Order = 3, GroupName = "Bar Parameters")]
    	public double ClosingWickThreshold { get; set; }

	    [NinjaScriptProperty]
	    [Range(1, int.MaxValue)]
	    [Display(Name = "Hammer Size (Ticks)", Order = 1, GroupName = "Hammer Parameters")]
	    public double HammerSizeTicks { get; set; }

	    /// <summary>
	    /// Measured from the high for longs and from the low for shorts.
	    /// </summary>
	    [NinjaScriptProperty]
	    [Range(0.1, double.MaxValue)]
	    [Display(Name = "Hammer Open/Close Distance %", Order = 2, GroupName = "Hammer Parameters")]
	    public int OpenCloseHammerDistance { get; set; }
		#endregion
    }
}
