#region Using declarations
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies.IxnoTix_Strategies;
using Xunit;
#endregion

namespace Tests
{
	public class NPT_ElasticPatternTests
	{
		private static readonly DateTime Day = new DateTime(2026, 12, 14);
		private static readonly DateTime Eleven = Day.AddHours(11);

		// Counts the bars that reach the strategy.
		private class CountingStrategy : NPT_ElasticPattern
		{
			public int Updates;

			protected override void OnBarUpdate()
			{
				Updates++;
				base.OnBarUpdate();
			}
		}

		// The 20 bars that BarsRequiredToTrade waits for.
		private static IEnumerable<Bar> PlainBars()
		{
			return Enumerable.Range(0, 20).Select(i => new Bar(Day.AddHours(9).AddMinutes(i), 100, 101, 99, 100));
		}

		// A bullish bar 13 points wide with small wicks, a hammer stamped at the given time and the bar
		// after it, where an entry fills at 111.
		private static IEnumerable<Bar> LongPattern(DateTime hammer, double priorOpen = 100, double priorHigh = 112, double priorLow = 99, double priorClose = 111, double hammerOpen = 110)
		{
			yield return new Bar(hammer.AddMinutes(-1), priorOpen, priorHigh, priorLow, priorClose);
			yield return new Bar(hammer, hammerOpen, 112, 102, 111);
			yield return new Bar(hammer.AddMinutes(1), 111, 111.5, 110.5, 111);
		}

		// Behind the licence check: sets the strategy up as the platform does, then hands it the bars.
		private static NPT_ElasticPattern Trade(IEnumerable<Bar> bars, Action<NPT_ElasticPattern> configure = null)
		{
			var strategy = new NPT_ElasticPattern { TickSize = 0.25 };
			strategy.SetState(State.SetDefaults);
			configure?.Invoke(strategy);
			strategy.SetState(State.Configure);
			foreach (Bar bar in PlainBars().Concat(bars))
				strategy.Update(bar);
			return strategy;
		}

		[Fact]
		public void RunIsRefusedByTheLicenceServer()
		{
			var strategy = new CountingStrategy { TickSize = 0.25 };
			var output = new StringWriter();
			Console.SetOut(output);

			strategy.Run(PlainBars().Concat(LongPattern(Eleven)));

			Assert.Contains("vendor IxnoTix, product GALRAREN", output.ToString());
			Assert.Empty(strategy.Executions);
			Assert.Equal(0, strategy.Updates);
		}

		[Fact]
		public void LongEntryClosesAtProfitTarget()
		{
			var strategy = Trade(LongPattern(Eleven).Append(new Bar(Eleven.AddMinutes(5), 115, 121, 114, 120)));

			Assert.Collection(strategy.Executions,
				entry =>
				{
					Assert.Equal("LongEntry", entry.Name);
					Assert.Equal(1, entry.Quantity);
					Assert.Equal(111, entry.AverageFillPrice);
					Assert.Equal(Eleven.AddMinutes(1), entry.Time);
				},
				exit =>
				{
					Assert.Equal("Profit target", exit.Name);
					Assert.Equal(121, exit.AverageFillPrice);
				});
			Assert.Equal(MarketPosition.Flat, strategy.Position.MarketPosition);
		}

		[Fact]
		public void ShortEntryClosesAtStopLoss()
		{
			var strategy = Trade(new[]
			{
				new Bar(Eleven.AddMinutes(-1), 111, 112, 99, 100),
				new Bar(Eleven, 101, 109, 99, 100),
				new Bar(Eleven.AddMinutes(1), 100, 100.5, 99.5, 100),
				new Bar(Eleven.AddMinutes(5), 105, 110, 104, 109),
			});

			Assert.Equal(new[] { "ShortEntry", "Stop loss" }, strategy.Executions.Select(o => o.Name));
			Assert.Equal(new[] { 100.0, 110.0 }, strategy.Executions.Select(o => o.AverageFillPrice));
			Assert.Equal(MarketPosition.Flat, strategy.Position.MarketPosition);
		}

		[Fact]
		public void TradesOnlyInsideTheWindow()
		{
			Assert.Single(Trade(LongPattern(Day.AddHours(15))).Executions);
			Assert.Empty(Trade(LongPattern(Day.AddHours(10).AddMinutes(29))).Executions);
			Assert.Empty(Trade(LongPattern(Eleven), s => s.StartTradingTime = Day.AddHours(16)).Executions);

			// The first bar of the series, stamped inside the window, has no bar before it.
			var first = new NPT_ElasticPattern { TickSize = 0.25 };
			first.SetState(State.SetDefaults);
			first.SetState(State.Configure);
			first.Update(new Bar(Eleven, 100, 101, 99, 100));
			Assert.Empty(first.Executions);
		}

		[Fact]
		public void OnePositionAtATime()
		{
			// A wider stop keeps the first position open through the second pattern.
			var strategy = Trade(LongPattern(Eleven).Concat(LongPattern(Eleven.AddMinutes(3))), s => s.StopLossTicks = 100);

			Assert.Single(strategy.Executions);
			Assert.Equal(MarketPosition.Long, strategy.Position.MarketPosition);
		}

		[Theory]
		[InlineData(100, 109, 99, 108.5, 110)]		// prior bar exactly 40 ticks wide, not wider
		[InlineData(100, 112, 99, 109, 110)]		// closing wick 3 of 13, not under 18 percent
		[InlineData(108.5, 112, 99, 111, 110)]		// opening wick 9.5 of 13, not under 70 percent
		[InlineData(100, 112, 99, 111, 109)]		// hammer opens at 109, below its top 22 percent (109.8)
		public void BrokenRuleSendsNoEntry(double priorOpen, double priorHigh, double priorLow, double priorClose, double hammerOpen)
		{
			Assert.Empty(Trade(LongPattern(Eleven, priorOpen, priorHigh, priorLow, priorClose, hammerOpen)).Executions);
		}
	}
}
