// The host platform's part of starting the strategy: reads the bars file (first argument, one bar a
// line: yyyy-MM-dd HH:mm,open,high,low,close), takes the instrument's tick size (second argument),
// then creates the strategy and runs it.
#region Using declarations
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Strategies.IxnoTix_Strategies;
#endregion

CultureInfo culture = CultureInfo.InvariantCulture;
var bars = File.ReadLines(args[0])
	.Select(line => line.Split(','))
	.Select(f => new Bar(DateTime.ParseExact(f[0], "yyyy-MM-dd HH:mm", culture),
		double.Parse(f[1], culture), double.Parse(f[2], culture), double.Parse(f[3], culture), double.Parse(f[4], culture)));

var strategy = new NPT_ElasticPattern();
strategy.TickSize = double.Parse(args[1], culture);
strategy.Run(bars);
